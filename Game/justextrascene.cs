/*
 * Shows the current scene for 3 seconds after Start and then loads startScreen; the wait uses
 * scaled time, so it stalls while timeScale is 0.
 */
using System;

[System.Serializable]
public class justextrascene : UnityEngine.MonoBehaviour
{
    public justextrascene()
    {
    }

    public virtual void Start()
    {
        this.StartCoroutine_Auto(this.ShowLogo());
    }

    public virtual System.Collections.IEnumerator ShowLogo()
    {
        yield return new UnityEngine.WaitForSeconds(3);
        UnityEngine.Application.LoadLevel("startScreen");
    }
}
