/*
 * Shows the star rating that screensize saved for a chosen level, and swaps between a continue
 * panel and the normal GUI. Awake hides all stars, then DisplayStars lights one to three of them
 * from PlayerPrefs.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class screensizeIsland : MonoBehaviour
{
    public GameObject continuePanel;

    public GameObject normalGuiPanel;

    public GameObject playButton;

    public float resolutionHeight;

    public float resolutionWidth;

    private float seperatorSpace;

    public GameObject starOne;

    public GameObject starTwo;

    public GameObject starThree;

    public screensizeIsland()
    {
        this.seperatorSpace = 20;
    }

    public virtual void Awake()
    {
        this.HideStars();
        this.resolutionWidth = Screen.width;
        this.resolutionHeight = Screen.height;
    }

    /// <summary>
    /// The key is levelStars plus the level's string form. A missing key reads 0, and any value
    /// outside 1 to 3 leaves the icons as they were.
    /// </summary>
    public virtual void DisplayStars(object level)
    {
        int stars = PlayerPrefs.GetInt("levelStars" + level);
        switch (stars)
        {
        case 1:
        {
            this.starOne.SetActive(true);
            this.starTwo.SetActive(false);
            this.starThree.SetActive(false);
            break;
        }
        case 2:
        {
            this.starOne.SetActive(true);
            this.starTwo.SetActive(true);
            this.starThree.SetActive(false);
            break;
        }
        case 3:
        {
            this.starOne.SetActive(true);
            this.starTwo.SetActive(true);
            this.starThree.SetActive(true);
            break;
        }
        }
    }

    public virtual void HideStars()
    {
        this.starOne.SetActive(false);
        this.starTwo.SetActive(false);
        this.starThree.SetActive(false);
    }

    public virtual void ShowContinue()
    {
        this.continuePanel.SetActive(true);
        this.normalGuiPanel.SetActive(false);
    }

    /// <summary>
    /// As an iterator, its body runs only when iterated, as StartCoroutine does. The panels switch
    /// at once, and the one-second wait then ends the coroutine.
    /// </summary>
    public virtual IEnumerator HideContinue()
    {
        this.continuePanel.SetActive(false);
        this.normalGuiPanel.SetActive(true);
        yield return new WaitForSeconds(1f);
    }

    public virtual void Main()
    {
    }
}
