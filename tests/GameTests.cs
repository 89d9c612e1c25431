/*
 * Plays the game through the scene builder and the Engine runtime as a user would, with Click,
 * Drag, Wait and Step, and reads results from object state, texts and the save file. The
 * constructor resets every static the game reads, then loads Home and waits half a second. Click
 * and Drag return false when the object is inactive, has no raycast-target graphic, or sits under
 * a CanvasGroup with blocksRaycasts false, so asserting on their result checks whether a control
 * is usable.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

// Each test is a new run with its own save folder. One class: tests run one at a time.
public class GameTests
{
    public GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        PlayerPrefsX.SetBool("IsSoundOn", true);
        // Global reads IsSoundOn from PlayerPrefs only when created, so it is replaced after the
        // preference is reset.
        Global.Instance = new Global();
        Advertisement.ready = Advertisement.Banner.hidden = false;
        Scene.Register();
        SceneManager.LoadSceneAsync("Home");
        Wait(0.5f);
    }

    static T Get<T>(string name) => Find(name).GetComponent<T>();

    [Fact]
    public void HomeShowsSavedGame()
    {
        // The data is saved before reloading so that DataController's Awake finds this file.
        ES2.Save(new GameData { BestScore = 42, Crystal = 7, CharacterID = 2, CharacterIDs = { 0, 2 } }, "GameData");
        SceneManager.LoadSceneAsync("Home");
        Step(0.05f);
        // 0.05 seconds after loading, Play is not reachable yet; 0.3 seconds later it is.
        Assert.False(Click(Find("Play")));
        Wait(0.3f);
        Assert.Equal("42 7 SoundOn", $"{Get<Text>("BestScore").text} {Get<Text>("HomeCrystal").text} {Get<Image>("HomeSound").sprite.name}");
        Assert.True(Click(Find("Play")) && Find("Character2").activeSelf && Advertisement.Banner.hidden);
    }

    [Fact]
    public void ArrowsBrowseCharacters()
    {
        Assert.False(Find("ArrowL").activeSelf);
        Click(Find("ArrowR"));
        Step(0.1f);
        Assert.Equal("+20 Speed\n+3 Agile 100", $"{Get<Text>("Stats").text} {Get<Text>("Price").text}");
        // With no crystals, the Buy image is faded to 0.05 alpha and cannot be clicked.
        Assert.Equal(0.05f, Get<Image>("Buy").color.a, 2);
        Assert.False(Click(Find("Buy")));
        // Calling the handler directly still buys nothing with 0 crystals.
        Get<HomeUI>("HomeUI").OnButtonBuy();
        Assert.Single(DataController.Instance.Data.CharacterIDs);
        Click(Find("ArrowR"));
        Click(Find("ArrowR"));
        // Character2's speed of 2 equals Character0's, and the expected speed line is empty.
        Assert.Equal("\n+5 Agile", Get<Text>("Stats").text);
        Assert.False(Find("ArrowR").activeSelf || Find("Character1").activeSelf);
    }

    [Fact]
    public void BuyTakesCrystals()
    {
        ES2.Save(new GameData { Crystal = 150 }, "GameData");
        SceneManager.LoadSceneAsync("Home");
        Wait(0.5f);
        Click(Find("ArrowR"));
        Assert.True(Click(Find("Buy")));
        // This is 150 crystals minus Character1's price of 100.
        Assert.Equal(50, DataController.Instance.Data.Crystal);
        // The saved data had an empty list, so after buying it holds only 1.
        Assert.Equal(new[] { 1 }, ES2.Load<GameData>("GameData").CharacterIDs);
        Step(0.05f);
        Assert.True(Get<ParticleSystem>("EStar").isPlaying && Find("Character1").transform.localScale.x > 1.3f);
    }

    [Fact]
    public void PlayShowsGameScreen()
    {
        ES2.Save(new GameData { CharacterIDs = { 0, 1 } }, "GameData");
        SceneManager.LoadSceneAsync("Home");
        Wait(0.5f);
        Click(Find("ArrowR"));
        Click(Find("Play"));
        var saved = ES2.Load<GameData>("GameData");
        // PlayTimes 1 is one play counted on top of the saved 0.
        Assert.Equal((1, 1, GameState.IsPlaying), (saved.CharacterID, saved.PlayTimes, GameController.Instance.State));
        Wait(0.5f);
        Assert.True(Click(Find("Joystick")) && Find("Pause").activeSelf && !Find("HomeContent").activeSelf);
    }

    [Fact]
    public void SoundTogglesAndPausePopup()
    {
        // The first AudioSource on Sound is the music source.
        var music = Get<AudioSource>("Sound");
        Click(Find("HomeSound"));
        Assert.False(Global.Instance.IsSoundOn || PlayerPrefsX.GetBool("IsSoundOn", true) || !music.mute);
        Click(Find("Play"));
        Wait(0.5f);
        Click(Find("Pause"));
        Wait(0.2f);
        Assert.Equal("SoundOff", Get<Image>("PauseSound").sprite.name);
        Click(Find("PauseSound"));
        Assert.True(Global.Instance.IsSoundOn && PlayerPrefsX.GetBool("IsSoundOn", false) && !music.mute);
        Assert.True(Click(Find("PauseClose")));
        Wait(0.3f);
        Assert.False(Find("PauseContent").activeSelf);
    }

    [Fact]
    public void GameCountersFreezeWhenNotPlaying()
    {
        Click(Find("Play"));
        Wait(0.5f);
        GameController.Instance.Game.TotalEnemiesDestroyed = 3;
        // One step while playing shows 3, and the change to 5 after switching to IsWaiting must
        // not show.
        Step(0.02f);
        GameController.Instance.State = GameState.IsWaiting;
        GameController.Instance.Game.TotalEnemiesDestroyed = 5;
        Step(0.02f);
        Assert.Equal("3", Get<Text>("Enemies").text);
        Get<GameUI>("GameUI").HideGameInteractives();
        Get<GameUI>("GameUI").Hide();
        Wait(0.3f);
        Assert.False(Find("Joystick").activeSelf || Find("GameContent").activeSelf);
    }

    [Fact]
    public void JoystickSteersPlayer()
    {
        // Ignored before Play, then the knob follows up to the limit.
        foreach (var (x, y, knob) in new[] { (200, 260, "(200, 200, 0)"), (200, 260, "(200, 260, 0)"), (500, 200, "(300, 200, 0)") })
        {
            // The third drag lands 300 right of the base at (200, 200), and the knob is capped 100
            // away at (300, 200).
            Get<Joystick>("Joystick").OnDrag(new() { position = new(x, y) });
            Assert.Equal(knob, Find("Knob").transform.position.ToString());
            Click(Find("Play"));
        }
        Wait(0.5f);
        // A 60-unit upward drag held for a second steers the player up, and ending the drag
        // returns the knob to the base.
        Assert.True(Drag(Find("Joystick"), new(200, 200), new(200, 260), 1));
        Assert.True(Find("Character0").transform.position.y > 0.5f);
        Assert.Equal("(200, 200, 0)", Find("Knob").transform.position.ToString());
    }

    [Fact]
    public void CrystalPopupAdsRule()
    {
        Click(Find("Crystals"));
        Wait(0.2f);
        Assert.True(Find("AdsNotice").activeInHierarchy);
        Assert.False(Click(Find("WatchAd")));
        Advertisement.ready = true;
        // Each case gives the first-play flag, the play count and whether WatchAd should be
        // clickable: a first play allows it, 5 plays do not, and 6 do.
        foreach (var (first, plays, usable) in new[] { (true, 0, true), (false, 5, false), (false, 6, true) })
        {
            (Global.Instance.IsFirstTimePlay, DataController.Instance.Data.PlayTimes) = (first, plays);
            Get<CrystalUI>("CrystalUI").UpdateAdsStatus();
            Assert.Equal(usable, Click(Find("WatchAd")));
        }
    }

    [Fact]
    public void FailPopupLoadsHomeOrGame()
    {
        foreach (var button in new[] { "Back", "Replay" })
        {
            var data = Find("Data");
            Get<FailUI>("FailUI").ShowUp();
            Wait(0.2f);
            Assert.True(Click(Find(button)));
            // A different Data object shows the scene was rebuilt.
            Assert.NotSame(data, Find("Data"));
        }
    }

    [Fact]
    public void ResultScreenTintsNewHighScoreOnly()
    {
        var result = Get<ResultUI>("ResultUI");
        result.SetUp("Win", true, 30, 12, 5);
        // Score 47 is 30 + 12 + 5, and only a new high score shows the badge and tints the title.
        Assert.Equal("47 +12 True RGBA(0.78, 1, 0, 1)", $"{Get<Text>("Score").text} {Get<Text>("ResultCrystal").text} {Find("NewHiScore").activeSelf} {Get<Text>("Title").color}");
        result.SetUp("Lose", false, 1, 2, 3);
        Assert.Equal("False RGBA(1, 1, 1, 1)", $"{Find("NewHiScore").activeSelf} {Get<Text>("Title").color}");
    }

    [Fact]
    public void SavedGameKeepsFieldsInOrder()
    {
        var data = DataController.Instance.Data;
        Assert.True(Global.Instance.IsFirstTimePlay && data.CharacterIDs[0] == 0);
        (data.BestScore, data.TotalEnemiesDestroyed, data.Crystal, data.PlayTimes, data.CharacterID) = (1, 2, 3, 4, 5);
        DataController.Instance.SaveData();
        // BinaryWriter writes little-endian Int32s. With BestScore and TotalEnemiesDestroyed in
        // bytes 0 to 7, byte 8 is the low byte of Crystal, which is 3.
        Assert.Equal(3, File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "GameData"))[8]);
        // Loading Game rebuilds the scene, so DataController reads the file again.
        SceneManager.LoadSceneAsync("Game");
        data = DataController.Instance.Data;
        Assert.Equal((1, 2, 3, 4, 5), (data.BestScore, data.TotalEnemiesDestroyed, data.Crystal, data.PlayTimes, data.CharacterID));
    }

    [Fact]
    public void ParticleRecyclerPutsEffectAway()
    {
        // With the constructor's 0.5 seconds this makes 1.1, past the 1-second duration the scene
        // gives the recycler.
        Wait(0.6f);
        Assert.False(Find("Effect").activeSelf);
    }

    [Fact]
    public void StarRatingLightsStars()
    {
        Click(Find("Star4"));
        Click(Find("Star2"));
        // Right after the click, before any Step, Star2 is still at its 1.3 starting scale, and
        // Star3, above the rating, is dimmed to 0.3.
        Assert.Equal((1.3f, 1f, 0.3f), (Find("Star2").transform.localScale.x, Get<Image>("Star2").color.a, Get<Image>("Star3").color.a));
    }

    [Fact]
    public void TabBarHighlightsAndAnimates()
    {
        var tabBar = Get<RoyaleMiniUI>("TabBar");
        Click(Find("Tab2"));
        // Index 3 is past the last tab, and the expected index stays 2.
        tabBar.SwitchScreen(3);
        Wait(0.3f);
        Assert.Equal((2, 0f, 1f), (tabBar.CurrentScreenIndex, Get<Image>("Select0").color.a, Get<Image>("Select2").color.a));
        var tab = tabBar.Buttons[0];
        tab.OnPress();
        // Pressing an active tab shrinks its icon to 0.9 at once.
        Assert.Equal(0.9f, tab.Icon.transform.localScale.x);
        tab.OnRelease();
        tab.isActive = false;
        tab.OnPress();
        Wait(1);
        // After a press on an inactive tab, the icon is expected back at scale 1 within a second.
        Assert.Equal(1f, tab.Icon.transform.localScale.x, 2);
    }

    [Fact]
    public void PagerSwipesSnapsAndCaps()
    {
        // Swipes capped at 2, a short drag, a slow one past page 2 and one to the nearest page.
        foreach (var (x, hold, page) in new[] { (400, 0, 1), (400, 0, 2), (400, 0, 2), (520, 0, 2), (0, 1.2f, 2), (600, 0, 1), (1000, 1.2f, 0) })
        {
            // Every drag starts at x = 500: 400 is 100 left, 520 only 20 right, and 600 is 100
            // right, while 0 and 1000 are long drags held 1.2 seconds.
            Drag(Find("Pager"), new(500, 0), new(x, 0), hold);
            Wait(0.6f);
            // Page p sits at x = 750 × (1 − p), which is 750 for page 0, 0 for page 1 and -750 for
            // page 2.
            Assert.Equal(750 * (1 - page), Find("Screens").transform.localPosition.x, 1);
        }
    }
}
