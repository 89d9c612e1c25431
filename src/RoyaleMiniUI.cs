/*
 * A tab bar with indices 0 to 2. Each button fades its selection image in or out, squashes its
 * icon on press and gives it an elastic bounce on release. SwitchScreen moves the highlight from
 * one button to another.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RoyaleMiniButton : InteractiveUI
{
    public Image Icon;
    public Image Select;

    /// <summary>
    /// When this is false, press and release leave the icon untouched.
    /// </summary>
    public bool isActive;

    public void ShowSelect()
    {
        Select.DOFade(1f, 0.2f);
    }

    public void HideSelect()
    {
        Select.DOFade(0f, 0.2f);
    }

    public void OnPress()
    {
        if (isActive)
        {
            // DOKill(true) first completes any running icon tween, so a leftover release bounce
            // cannot overwrite the press scale.
            Icon.transform.DOKill(true);
            Icon.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        }
    }

    public void OnRelease()
    {
        if (isActive)
        {
            Icon.transform.DOKill(true);
            Icon.transform.DOScale(1f, 0.8f).SetEase(Ease.OutElastic);
        }
    }
}

public class RoyaleMiniUI : MonoBehaviour
{
    public RoyaleMiniButton[] Buttons;

    public int CurrentScreenIndex;

    public void SwitchScreen(int targetIndex)
    {
        // Requests for the current index or anything outside 0..2 are ignored. Otherwise the old
        // highlight fades out and the new one fades in, and only the highlight and index change.
        if (CurrentScreenIndex != targetIndex && targetIndex > -1 && targetIndex < 3)
        {
            Buttons[CurrentScreenIndex].HideSelect();
            Buttons[targetIndex].ShowSelect();

            CurrentScreenIndex = targetIndex;
        }
    }
}
