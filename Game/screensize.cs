/*
 * Drives the level's UI panels from messages: it toggles the boss banner, shows or hides the pause
 * screen, switches touch controls, and on levelCompleteOn scores the level in stars. Awake counts
 * diamonds so completion can compare against those still left. DiedOnLevelTrue must arrive before
 * completion to cost a star. Stars are saved per level under a levelStars key that
 * screensizeIsland reads back.
 */
using System;
using UnityEngine;

[Serializable]
public class screensize : MonoBehaviour
{
    /// <summary>
    /// Boss levels skip star scoring and only show the complete panel with its continue button.
    /// </summary>
    public bool boss;

    public GameObject BossText;

    public GameObject continueButton;

    public bool diedOnLevel;

    public float diamondPercentage;

    private GameObject[] diamonds;

    public GameObject joystick;

    public GameObject jumpButton;

    public GameObject crouchButton;

    public GameObject sneakButton;

    public GameObject levelCompletePanel;

    public GameObject[] leftDiamonds;

    public GameObject pausePanel;

    /// <summary>
    /// Diamond count taken in Awake. The collected count is this minus the diamonds still tagged at
    /// completion.
    /// </summary>
    private float amountOfDiamonds;

    public float resolutionHeight;

    public float resolutionWidth;

    private float seperatorSpace;

    public GameObject starOne;

    public GameObject starTwo;

    public GameObject starThree;

    public GameObject touchControls;

    public GameObject UIPanel;

    public screensize()
    {
        this.seperatorSpace = 20;
    }

    public virtual void Awake()
    {
        this.resolutionWidth = Screen.width;
        this.resolutionHeight = Screen.height;
        this.diamonds = GameObject.FindGameObjectsWithTag("diamonds");
        this.amountOfDiamonds = this.diamonds.Length;
        if (this.boss)
        {
            GameObject.FindWithTag("UIcall").SendMessage("writeLevelCompleted", "BOSS DEFEATED!");
        }
    }

    public virtual void ToggleBossStart()
    {
        // Flips the boss banner; rockmonster sends this when an intro ends and on each reset.
        if (this.BossText.activeSelf)
        {
            this.BossText.SetActive(false);
        }
        else if (!this.BossText.activeSelf)
        {
            this.BossText.SetActive(true);
        }
    }

    public virtual void levelCompleteOn()
    {
        this.UIPanel.SetActive(false);
        // Stars start at 1 for finishing, with one more for all diamonds and one for never dying.
        // For example, all diamonds with one death gives 2.
        float stars = 1f;
        if (!this.boss)
        {
            this.leftDiamonds = GameObject.FindGameObjectsWithTag("diamonds");
            int leftCount = this.leftDiamonds.Length;
            int collectedCount = (int)(this.amountOfDiamonds - leftCount);
            // Truncated percentage, for example 7 of 8 diamonds gives 87, so only a full
            // collection scores 100. A level with no diamonds counts as fully collected.
            this.diamondPercentage = (int)((collectedCount/this.amountOfDiamonds)*100);
            print(this.diamondPercentage);
            this.levelCompletePanel.SetActive(true);
            if (this.diamondPercentage == 100 || this.amountOfDiamonds == 0)
            {
                stars += 1f;
            }
            if (!this.diedOnLevel)
            {
                stars += 1f;
            }
            if (stars == 1)
            {
                this.starOne.SetActive(true);
                this.starTwo.SetActive(false);
                this.starThree.SetActive(false);
            }
            else if (stars == 2)
            {
                this.starOne.SetActive(true);
                this.starTwo.SetActive(true);
                this.starThree.SetActive(false);
            }
            else if (stars == 3)
            {
                this.starOne.SetActive(true);
                this.starTwo.SetActive(true);
                this.starThree.SetActive(true);
            }
            // The level number is the third piece of the scene name split on 'l'; int.Parse throws
            // if that piece is not numeric.
            string[] nameParts = Application.loadedLevelName.Split('l');
            int levelNumber = int.Parse(nameParts[2]);
            // PlayerPrefs.GetInt returns 0 for a missing key, so a first completion always saves;
            // later ones save only when they beat the stored count.
            int savedStars = PlayerPrefs.GetInt("levelStars" + levelNumber);
            if (savedStars < stars)
            {
                PlayerPrefs.SetInt("levelStars" + levelNumber, (int) stars);
                print("savedStars");
            }
        }
        else if (this.boss)
        {
            this.levelCompletePanel.SetActive(true);
            this.continueButton.SetActive(true);
        }
    }

    public virtual void enableOnScreenControls()
    {
        this.touchControls.SetActive(true);
    }

    public virtual void disableOnScreenControls()
    {
        this.touchControls.SetActive(false);
    }

    public virtual void ShowResumeScreen()
    {
        this.pausePanel.SetActive(true);
        this.UIPanel.SetActive(false);
    }

    public virtual void HideResumeScreen()
    {
        this.pausePanel.SetActive(false);
        this.UIPanel.SetActive(true);
    }

    /// <summary>
    /// Once set it stays true for this component's lifetime, which costs the no-death star.
    /// </summary>
    public virtual void DiedOnLevelTrue()
    {
        this.diedOnLevel = true;
    }

    public virtual void Main()
    {
    }
}
