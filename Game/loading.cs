/*
 * Loads the controls scene as soon as it starts and does no work each frame.
 */
using System;

[System.Serializable]
public class loading : UnityEngine.MonoBehaviour
{
    public loading()
    {
    }

    public virtual void Start()
    {
        UnityEngine.Application.LoadLevel("controls");
    }

    public virtual void Update()
    {
    }
}
