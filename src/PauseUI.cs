/*
 * A pause popup with a sound toggle. ShowUp syncs the toggle to the global flag. Flipping it saves
 * the flag to Global and PlayerPrefs, then resumes the music or mutes it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseUI : UISimplePopup
{
    [SerializeField] UIToggleSpriteSwap tgSound;

    protected override void Start()
    {
        base.Start();

        // The listener is added once, in Start, rather than on every ShowUp.
        tgSound.OnValueChange.AddListener(OnSoundToggle);
    }

    private void OnSoundToggle(bool isOn)
    {
        Global.Instance.IsSoundOn = isOn;
        PlayerPrefsX.SetBool("IsSoundOn", isOn);

        if (isOn) {
            SoundController.Instance.ContinueMusic();
        } else {
            SoundController.Instance.Mute();
        }
    }

    public override void ShowUp(string content = "", bool isYesNo = true, bool isStatus = false)
    {
        base.ShowUp(content, isYesNo, isStatus);
        // This is set after the base ShowUp, so the toggle matches the current setting each time
        // the popup opens.
        tgSound.IsOn = Global.Instance.IsSoundOn;
    }
}
