/*
 * Shows and hides a screen's content group with DOTween tweens set to update independently of time
 * scale, so they still play while the game is paused. Show scales down from 1.5 and fades in, then
 * enables input. Hide blocks input at once, then scales up and fades out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BaseScreenUI : MonoBehaviour
{
    [SerializeField] CanvasGroup content;

    float titleStartY { get; set; }

    protected UnityAction onShown { get; set; }

    public virtual void Show(UnityAction callback = null)
    {
        content.gameObject.SetActive(true);
        content.transform.localScale = Vector2.one * 1.5f;
        content.transform.DOScale(1f, 0.2f).SetUpdate(true);
        content.DOFade(1f, 0.1f).SetUpdate(true).OnComplete(() =>
        {
            // Input is enabled only after the fade-in ends. The caller's callback runs before the
            // subclass hook onShown.
            content.blocksRaycasts = true;
            callback?.Invoke();
            onShown?.Invoke();
        });
    }

    public virtual void Hide(UnityAction callback = null)
    {
        content.blocksRaycasts = false;
        content.transform.DOScale(1.5f, 0.2f).SetUpdate(true).OnComplete(() =>
        {
            content.gameObject.SetActive(false);
            content.transform.localScale = Vector3.one;
        });
        // The fade ends at about 0.15 s, so the callback runs before the 0.2 s scale tween
        // finishes and deactivates the object.
        content.DOFade(0f, 0.1f).SetDelay(0.05f).SetUpdate(true).OnComplete(() =>
        {
            callback?.Invoke();
        });
    }
}
