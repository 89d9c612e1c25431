/*
 * The home screen for picking, buying and starting with a character. Show loads the saved
 * character ID and best score, syncs the sound toggle and hides the banner. OnArrow steps through
 * GameController's character list. Each change refreshes the arrows, the play or buy button, the
 * price, the stat text and the active Player object. Buying spends saved crystals and runs the
 * same refresh. Play saves the choice, hides this screen, shows the game UI after the hide and
 * starts the game.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HomeUI : BaseScreenUI
{
    [SerializeField] Text txtCrystal;

    [SerializeField] Text txtStats;
    [SerializeField] Text txtPrice;
    [SerializeField] Text txtBestScore;

    [SerializeField] GameObject btnPlay;
    [SerializeField] GameObject notEnoughCrystal;
    [SerializeField] Image btnBuy;
    [SerializeField] GameObject btnArrowL;
    [SerializeField] GameObject btnArrowR;
    [SerializeField] ParticleSystem eStar;

    [SerializeField] UIToggleSpriteSwap tgSound;

    [SerializeField] AudioClip sfxPurchased;

    /// <summary>
    /// Index into GameController.Instance.Characters for the character being viewed. OnArrow can
    /// push it out of range until OnCharacterIndexChanged clamps it.
    /// </summary>
    int characterIndex;

    public override void Show(UnityAction callback = null)
    {

        base.Show(callback);

        characterIndex = DataController.Instance.Data.CharacterID;
        OnCharacterIndexChanged();
        txtBestScore.text = DataController.Instance.Data.BestScore.ToString();

        tgSound.IsOn = Global.Instance.IsSoundOn;
        tgSound.OnValueChange.AddListener(OnSoundToggle);

        AdsController.Instance.HideBanner();
    }

    private void OnSoundToggle(bool isOn)
    {
        Global.Instance.IsSoundOn = isOn;
        // The flag is stored in PlayerPrefs under IsSoundOn so it persists, and in Global for the
        // running session.
        PlayerPrefsX.SetBool("IsSoundOn", isOn);

        if (isOn)
        {
            SoundController.Instance.ContinueMusic();
        }
        else
        {
            SoundController.Instance.Mute();
        }
    }

    private void OnCharacterIndexChanged()
    {
        // The clamp keeps the index within 0..Count-1, so an arrow press past either end stays at
        // the end.
        characterIndex = Mathf.Clamp(characterIndex, 0, GameController.Instance.Characters.Count - 1);

        // A middle index shows both arrows, the last index shows only the left arrow, and index 0
        // shows only the right arrow. With a single character, index 0 takes the last branch and
        // shows the right arrow.
        if (characterIndex > 0 && characterIndex < GameController.Instance.Characters.Count - 1)
        {
            btnArrowR.SetActive(true);
            btnArrowL.SetActive(true);
        } else if (characterIndex > 0) {
            btnArrowL.SetActive(true);
            btnArrowR.SetActive(false);
        } else {
            btnArrowL.SetActive(false);
            btnArrowR.SetActive(true);
        }

        // A character can be played only if its index is in the owned list CharacterIDs. Otherwise
        // the buy button shows the price, and UpdateCharacterPrice dims it if the player has too
        // few crystals.
        if (DataController.Instance.Data.CharacterIDs.Contains(characterIndex))
        {
            btnPlay.SetActive(true);
            btnBuy.gameObject.SetActive(false);
        }
        else
        {
            btnPlay.SetActive(false);
            btnBuy.gameObject.SetActive(true);
            txtPrice.text = GameController.Instance.Characters[characterIndex].Price.ToString();

            UpdateCharacterPrice();
        }

        var stats = GameController.Instance.Characters[characterIndex];
        // Stats are shown relative to character 0. A speed difference of 0.5 gives 0.5*40 = +20
        // Speed. A sensitivity difference of 1.0 gives (int)(0.5+10) = 10, and integer division by
        // 3 gives 3 Agile.
        var speedDifference = stats.MoveSpeed - GameController.Instance.Characters[0].MoveSpeed;
        var sensitivityDifference = stats.Sensitivity - GameController.Instance.Characters[0].Sensitivity;

        float bonusSpeed = speedDifference * 40;
        int bonusSens = (int)(0.5f + (sensitivityDifference * 10.0f)) / 3;

        // A line is left out when its bonus is zero or below, so character 0 shows empty stats.
        txtStats.text = (bonusSpeed > 0 ? "+" + bonusSpeed.ToString("0") + " Speed" : string.Empty) 
            + (bonusSens > 0 ? "\n+" + bonusSens + " Agile" : string.Empty);

        // The new character takes the previous Player's local position before the old one is
        // hidden, so switching keeps it in the same spot.
        if (GameController.Instance.Player != null)
        {
            GameController.Instance.Characters[characterIndex].transform.localPosition
                = GameController.Instance.Player.transform.localPosition;
            GameController.Instance.Player.gameObject.SetActive(false);
        }

        GameController.Instance.Player = GameController.Instance.Characters[characterIndex];
        GameController.Instance.Player.gameObject.SetActive(true);
    }

    public void OnArrow(int value)
    {
        characterIndex += value;
        OnCharacterIndexChanged();
    }

    public void OnButtonPlay()
    {
        // The index is saved first. ShowGameUI runs as the hide callback after the fade, while
        // StartGame runs at once.
        DataController.Instance.Data.CharacterID = characterIndex;
        DataController.Instance.SaveData();

        Hide(UIController.Instance.ShowGameUI);
        GameController.Instance.StartGame();
    }

    public void OnButtonBuy()
    {
        // A purchase needs at least the price in crystals, and nothing happens otherwise. On
        // success the price is deducted, the index is added to the owned IDs and the data is
        // saved. Then the star effect and sound play, and the character pops to 1.4 and eases back
        // to 1.
        if (DataController.Instance.Data.Crystal >= GameController.Instance.Characters[characterIndex].Price)
        {
            DataController.Instance.Data.Crystal -= GameController.Instance.Characters[characterIndex].Price;
            DataController.Instance.Data.CharacterIDs.Add(characterIndex);
            DataController.Instance.SaveData();

            eStar.Play();
            SoundController.Instance.PlaySingle(sfxPurchased);
            GameController.Instance.Characters[characterIndex].transform.DOScale(1.4f, 0.05f).SetEase(Ease.Linear).OnComplete(() =>
            {
                GameController.Instance.Characters[characterIndex].transform.DOScale(1f, 0.4f);
            });


            // The index is now owned, so the refresh swaps Buy for Play.
            OnCharacterIndexChanged();
        }
    }

    public void UpdateCharacterPrice()
    {
        if (DataController.Instance.Data.Crystal < GameController.Instance.Characters[characterIndex].Price)
        {
            // A zero-duration fade sets alpha at once. At 0.05 alpha with raycastTarget off, the
            // button looks and acts disabled.
            btnBuy.DOFade(0.05f, 0);
            btnBuy.raycastTarget = false;
            notEnoughCrystal.SetActive(true);
        }
        else
        {
            // After the instant fade to full alpha, the current color is copied into the button's
            // StartColor.
            btnBuy.DOFade(1f, 0).OnComplete(() =>
            {
                btnBuy.GetComponent<UIButtonSimple>().StartColor = btnBuy.color;
            });
            btnBuy.raycastTarget = true;
            notEnoughCrystal.SetActive(false);
        }
    }

    private void Update()
    {
        // The crystal text is read from saved data every frame, so purchases show without an
        // explicit refresh.
        txtCrystal.text = DataController.Instance.Data.Crystal.ToString();
    }
}
