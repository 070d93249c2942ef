/*
 * On OnClick, loads the scene named in loadLevelName after setting timeScale back to 1, so a
 * paused game resumes at normal time.
 */
using System;

[System.Serializable]
public class gotoScene : UnityEngine.MonoBehaviour
{
    public string loadLevelName;

    public gotoScene()
    {
    }

    public virtual void OnClick()
    {
        UnityEngine.Time.timeScale = 1;
        UnityEngine.Application.LoadLevel(loadLevelName);
    }
}
