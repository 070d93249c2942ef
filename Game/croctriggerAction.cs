/*
 * A trigger volume with two roles. With bossCollider set, it caches the bossman-tagged CrocBoss at
 * Start and, on player contact, sends HitPlayer unless IsBeingHit is true. When the bossman enters
 * any such trigger, it is sent MakeDecision, or MakeDecisionEnd when endPoint is set, with this
 * trigger's position.
 */
using UnityEngine;

public class croctriggerAction : MonoBehaviour
{

    public bool bossCollider = false;
    public GameObject bossGameObject;
    public CrocBoss bossController;
    public bool endPoint = false;

    public void Start()
    {
        if (bossCollider)
        {
            bossGameObject = GameObject.FindWithTag("bossman");
            bossController = (CrocBoss)bossGameObject.GetComponent(typeof(CrocBoss));
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (bossCollider)
        {
            if (other.gameObject.tag == "Player")
            {
                if (!bossController.IsBeingHit())
                    bossGameObject.SendMessage("HitPlayer");
            }
        }

        if (other.gameObject.tag == "bossman")
        {
            if (!endPoint)
                other.gameObject.SendMessage("MakeDecision", transform.position);
            else
                other.gameObject.SendMessage("MakeDecisionEnd", transform.position);
        }
    }
}
