/*
 * A collectible that spins about its vertical axis at speed degrees per second and, when a
 * Player-tagged collider enters it, calls AddGems and destroys itself.
 */
using UnityEngine;

public class diamondpickup : MonoBehaviour
{
    private GameObject player;
    private controllerScript playerController;
    public float speed = 8;

    public void  Awake ()
    {
        // Cached in Awake, so the Player-tagged object must already exist when this loads.
        player = GameObject.FindWithTag("Player");
        playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
    }

    public void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * speed);
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            playerController.AddGems();
            Destroy(gameObject);
        }
    }
}
