using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowAdvert()
    {
        // Does nothing when no ad is loaded, so callers get no feedback.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

}
