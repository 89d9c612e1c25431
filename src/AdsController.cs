/*
 * Publishes the latest awakened instance as Instance and hides the Unity Ads banner when
 * HideBanner is called.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour
{
    public static AdsController Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void HideBanner()
    {
        Advertisement.Banner.Hide();
    }
}
