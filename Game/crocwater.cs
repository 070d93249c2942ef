/*
 * Handles a water volume that the player or the boss enters. A player entering spawns the splash
 * prefab at the player's x and z on this object's height, plays splashAudio, marks the player dead
 * and in the water, and hides the PlayerMesh-tagged renderer. A bossman-tagged object entering or
 * leaving splashes the same way, but only when its y is above this object's y minus one.
 */
using UnityEngine;

public class crocwater : MonoBehaviour
{
    private GameObject player;
    private controllerScript playerController;
	public GameObject splash;
	public AudioClip splashAudio;
	public float splashVolume = 2;
    public Quaternion rotation;

    public void Start()
    {
        player = GameObject.FindWithTag("Player");
        playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
    }

    public void  OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Vector3 splashPos = other.transform.position;
            splashPos.y = transform.position.y;
            // -90 about x turns the prefab's local forward axis to point straight up.
            rotation = Quaternion.Euler(-90, 0, 0);
            Instantiate(splash, splashPos, rotation);
            audio.PlayOneShot(splashAudio, splashVolume);

            playerController.playerAlive = false;
            GameObject.FindWithTag("PlayerMesh").renderer.enabled = false;
            playerController.hitWater = true;
        }

        if (other.gameObject.tag == "bossman")
        {
            // A boss moving well below the surface gets no splash.
            if (other.gameObject.transform.position.y > transform.position.y - 1)
            {
                Vector3 splashPos = other.transform.position;
                splashPos.y = transform.position.y;
                rotation = Quaternion.Euler(-90, 0, 0);
                Instantiate(splash, splashPos, rotation);
                audio.PlayOneShot(splashAudio, splashVolume);
            }
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "bossman")
        {
            if (other.gameObject.transform.position.y > transform.position.y - 1)
            {
                Vector3 splashPos = other.transform.position;
                splashPos.y = transform.position.y;
                rotation = Quaternion.Euler(-90, 0, 0);
                Instantiate(splash, splashPos, rotation);
                audio.PlayOneShot(splashAudio, splashVolume);
            }
        }
    }
}
