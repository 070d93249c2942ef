/*
 * A spinning pickup that gives the player one life on contact and then destroys itself, so it can
 * be taken only once. Awake caches the player's controllerScript, which AddLife is called on.
 */
using System;

[System.Serializable]
public class lifespickup : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject player;
    private controllerScript playerController;
    public float speed;

    public lifespickup()
    {
        this.speed = 8;
    }

    public virtual void Awake()
    {
        this.player = UnityEngine.GameObject.FindWithTag("Player");
        this.playerController = (controllerScript) this.player.GetComponent(typeof(controllerScript));
    }

    public virtual void Update()
    {
        // speed is in degrees per second around the pickup's own up axis.
        this.transform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * this.speed);
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            this.playerController.AddLife();
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
