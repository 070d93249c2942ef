/*
 * Tracks level progress for the current scene. Awake reads the level number from the scene name,
 * and Start reads saved progress and loops the background music. levelCompleted runs from a Player
 * trigger or by message; it saves progress, hands control to the GUI and plays the completion
 * music. Other scripts can pause or resume the music and ask which level this is.
 */
using System;

[System.Serializable]
public class levelcompletedtrigger : UnityEngine.MonoBehaviour
{
    public int levelNo;
    public float levelReached;
    private controllerScript playerController;
    private UnityEngine.GameObject player;
    private UnityEngine.GameObject guiControls;
    public UnityEngine.AudioClip backgroundMusic;
    public float backgroundMusicVolume;
    public UnityEngine.AudioClip completeMusic;

    public levelcompletedtrigger()
    {
        this.backgroundMusicVolume = 1;
    }

    public virtual void Start()
    {
        this.player = UnityEngine.GameObject.FindWithTag("Player");
        this.guiControls = UnityEngine.GameObject.FindWithTag("guiControls");
        this.playerController = (controllerScript) this.player.GetComponent(typeof(controllerScript));
        // A missing key reads as 0.
        this.levelReached = UnityEngine.PlayerPrefs.GetInt("levelReached");
        this.audio.clip = this.backgroundMusic;
        this.audio.volume = this.backgroundMusicVolume;
        this.audio.loop = true;
        this.audio.Play();
    }

    public virtual void Awake()
    {
        string[] words;
        // Splits on the letter l: a scene named level3 gives "", "eve" and "3", so words[2] holds
        // the number; a name with a different count of l's or a non-numeric third piece makes
        // int.Parse fail or read the wrong piece.
        words = UnityEngine.Application.loadedLevelName.Split(new char[] { 'l' });
        this.levelNo = int.Parse(words[2]);
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.tag == "Player")
            this.levelCompleted();
    }

    public virtual void levelCompleted()
    {
        // Saves levelNo + 1 as the highest unlocked level unless saved progress is already higher:
        // finishing level 3 with 2 saved writes 4, and with 6 saved it keeps 6.
        if (this.levelReached <= this.levelNo + 1)
            UnityEngine.PlayerPrefs.SetInt("levelReached", this.levelNo + 1);
        UnityEngine.PlayerPrefs.SetInt("levelToPlay", this.levelNo);
        this.playerController.isControllable = false;
        this.playerController.isCelebrating = true;
        this.guiControls.SendMessage("disableOnScreenControls");
        this.guiControls.SendMessage("levelCompleteOn");
        this.PlayCompleteMusic();
    }

    public virtual void PlayCompleteMusic()
    {
        this.audio.clip = this.completeMusic;
        this.audio.Play();
        // Loop is cleared after Play so the completion music plays only once.
        this.audio.loop = false;
    }

    public virtual int WhichLevel()
    {
        return this.levelNo;
    }

    public virtual void PauseAudio()
    {
        this.audio.Pause();
    }

    public virtual void ResumeAudio()
    {
        this.audio.Play();
    }
}
