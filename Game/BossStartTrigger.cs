/*
 * Clicking this object's collider sends a boss-start toggle to the GUI and a boss-attack toggle to
 * the main camera.
 */
using System;
using UnityEngine;
[Serializable]
public class BossStartTrigger : MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void OnMouseDown()
    {
        GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
        GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
    }
}
