/*
 * A spinning mask pickup that sets the player's mask flag on contact and hides itself instead of
 * being destroyed. Once the player controller reports a reset while the player is alive, the
 * pickup becomes active again and reappears on the next frame.
 */
using System;

[System.Serializable]
public class maskpickup : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject player;
    private controllerScript playerController;
    private bool ObjActive;
    public float speed;
    public maskpickup()
    {
        this.ObjActive = true;
        this.speed = 8;
    }

    public virtual void Awake()
    {
        this.player = UnityEngine.GameObject.FindWithTag("Player");
        this.playerController = (controllerScript) this.player.GetComponent(typeof(controllerScript));
    }

    public virtual void Update()
    {
        if (this.ObjActive)
        {
            // Shows the renderer again, which OnTriggerEnter hid, once ObjActive is restored.
            if (!this.renderer.enabled)
                this.renderer.enabled = true;
            this.transform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * this.speed);
        }
        else if (this.playerController.IsResetting() && this.playerController.IsAlive())
            this.ObjActive = true;
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        // ObjActive blocks a second pickup while the mask is hidden, because the collider stays
        // enabled.
        if (other.gameObject.tag == "Player" && this.ObjActive)
        {
            this.playerController.mask = true;
            this.renderer.enabled = false;
            this.ObjActive = false;
        }
    }
}
