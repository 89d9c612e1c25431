/*
 * A popup that checks, each time ShowUp opens it, whether its ads button should be usable or
 * greyed out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CrystalUI : UISimplePopup
{
    [SerializeField] GameObject adsNotice;
    [SerializeField] CanvasGroup btnAds;

    public override void ShowUp(string content = "", bool isYesNo = true, bool isStatus = false)
    {
        base.ShowUp(content, isYesNo, isStatus);

        UpdateAdsStatus();
    }

    public void UpdateAdsStatus()
    {
        // Ads are offered only when ads are supported, an ad is ready, and the player has 6 or
        // more total plays or the first-time flag is set. Otherwise the notice shows and the
        // button drops to 0.1 alpha and ignores clicks.
        if (Advertisement.isSupported && Advertisement.IsReady()
            && (GameController.Instance.TotalPlayTimes >= 6 || Global.Instance.IsFirstTimePlay))
        {
            adsNotice.SetActive(false);
            btnAds.alpha = 1f;
            btnAds.blocksRaycasts = true;
        }
        else
        {
            adsNotice.SetActive(true);
            btnAds.alpha = 0.1f;
            btnAds.blocksRaycasts = false;
        }
    }
}
