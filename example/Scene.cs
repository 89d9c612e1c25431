/*
 * Builds the game's objects in code and maps both scene names to the same builder, so every load
 * gives a fresh copy. Build makes the controllers, three characters, six screens and their
 * buttons, then fills private serialized fields by name. It only creates objects: Engine.Load
 * calls Awake once it returns, and Start runs on the first Step for active objects. Obj makes a
 * named object under an optional parent, Add attaches one component to a new object, and Btn adds
 * an Image and a Button wired to an action.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The game's one scene, built in code; FailUI loads it as "Home" and "Game".
public static class Scene
{
    public static void Register()
    {
        Engine.Scenes["Home"] = Engine.Scenes["Game"] = Build;
    }

    static void Build()
    {
        var sound = Obj("Sound");
        var music = sound.AddComponent<AudioSource>();
        music.clip = new() { name = "Theme" };
        // There are two AudioSources on one object. The first, holding Theme, becomes music and
        // the second becomes effects, so GetComponent<AudioSource> finds the music one.
        Set(sound.AddComponent<SoundController>(), "music", music, "effects", sound.AddComponent<AudioSource>());
        Add<AdsController>("Ads");
        Add<DataController>("Data");
        var game = Add<GameController>("GameController");
        game.Characters = new();
        // One row per character gives price, move speed and sensitivity; Character1 costs 100 and
        // moves at 2.5.
        float[,] stats = { { 0, 2, 1 }, { 100, 2.5f, 1.9f }, { 250, 2, 2.5f } };
        for (int i = 0; i < 3; i++)
        {
            // Characters start inactive, so none shows or updates until one is switched on.
            var c = Add<Character>("Character" + i, null, false);
            (c.Price, c.MoveSpeed, c.Sensitivity) = ((int)stats[i, 0], stats[i, 1], stats[i, 2]);
            game.Characters.Add(c);
        }

        var home = Screen<HomeUI>(out var c1);
        var gameUI = Screen<GameUI>(out var c2);
        var pause = Screen<PauseUI>(out var c3);
        var crystal = Screen<CrystalUI>(out var c4);
        var fail = Screen<FailUI>(out var c5);
        var result = Screen<ResultUI>(out var c6);
        Set(Add<UIController>("UI"), "homeUI", home, "gameUI", gameUI);

        var buy = Btn("Buy", c1, home.OnButtonBuy);
        buy.AddComponent<UIButtonSimple>();
        // The Price text sits under the Buy button, so it is hidden whenever the button is.
        Set(home, "txtCrystal", Add<Text>("HomeCrystal", c1), "txtStats", Add<Text>("Stats", c1), "txtPrice", Add<Text>("Price", buy.transform),
            "txtBestScore", Add<Text>("BestScore", c1), "btnPlay", Btn("Play", c1, home.OnButtonPlay), "btnBuy", buy.GetComponent<Image>(),
            "notEnoughCrystal", Add<Text>("NotEnoughCrystal", c1).gameObject, "eStar", Add<ParticleSystem>("EStar", c1),
            "btnArrowL", Btn("ArrowL", c1, () => home.OnArrow(-1)), "btnArrowR", Btn("ArrowR", c1, () => home.OnArrow(1)),
            "tgSound", Toggle("HomeSound", c1), "sfxPurchased", new AudioClip { name = "Purchased" });
        Btn("Crystals", c1, () => crystal.ShowUp());

        var joystick = Btn("Joystick", c2, null, false);
        var knob = Obj("Knob", joystick.transform).transform;
        // Knob and base both rest at (200, 200), the point the tests expect the knob to return to
        // after a drag.
        joystick.transform.position = knob.position = new(200, 200);
        // The gap limit of 100 is what caps a drag to (500, 200) at a knob position of (300, 200).
        Set(joystick.AddComponent<Joystick>(), "basePad", joystick.transform, "control", knob, "controlGapLimit", 100f,
            "playerMovement", game.gameObject.AddComponent<PlayerMovementController>(), "cameraUI", Add<Camera>("Camera"));
        Set(gameUI, "txtCrystal", Add<Text>("GameCrystal", c2), "txtTotalEnemies", Add<Text>("Enemies", c2), "joystick", joystick,
            "btnPause", Btn("Pause", c2, () => pause.ShowUp(), false));

        Set(pause, "tgSound", Toggle("PauseSound", c3));
        Btn("PauseClose", c3, pause.Hide);

        // Engine.Click refuses objects under a CanvasGroup whose blocksRaycasts is false, so this
        // group can switch the WatchAd button off.
        Set(crystal, "adsNotice", Add<Text>("AdsNotice", c4).gameObject, "btnAds", Btn("WatchAd", c4, null).AddComponent<CanvasGroup>());
        Btn("CrystalClose", c4, crystal.Hide);

        Btn("Back", c5, fail.OnButtonBack);
        Btn("Replay", c5, fail.OnButtonReplay);
        Btn("FailClose", c5, fail.Hide);

        Set(result, "txtTitle", Add<Text>("Title", c6), "txtTime", Add<Text>("Time", c6), "txtCrystal", Add<Text>("ResultCrystal", c6),
            "txtBonus", Add<Text>("Bonus", c6), "txtScore", Add<Text>("Score", c6), "newHiScore", Obj("NewHiScore", c6));
        Btn("ResultClose", c6, result.Hide);

        var rating = Add<GameStarRating>("Rating");
        // Select gives each lambda its own i, so Star3 calls OnRate(3); a for-loop variable would
        // be shared by every closure.
        Set(rating, "stars", Enumerable.Range(0, 5).Select(i => Btn("Star" + i, rating, () => rating.OnRate(i)).GetComponent<Image>()).ToArray());

        var pager = Btn("Pager", null, null);
        var royale = pager.AddComponent<RoyaleUI>();
        var tabBar = Add<RoyaleMiniUI>("TabBar");
        tabBar.Buttons = Enumerable.Range(0, 3).Select(i =>
        {
            var tab = Btn("Tab" + i, tabBar, () => royale.MoveScreen(i)).AddComponent<RoyaleMiniButton>();
            (tab.Icon, tab.Select, tab.isActive) = (Add<Image>("Icon" + i, tab), Add<Image>("Select" + i, tab), true);
            tab.Select.color = new(1, 1, 1, i == 0 ? 1 : 0);
            return tab;
        }).ToArray();
        var screens = (RectTransform)Obj("Screens", pager.transform).transform;
        // Screens start at x = 750, which the tests read as page 0. Each page is 750 wide, so page
        // 2 sits at -750.
        screens.localPosition = new(750, 0);
        for (int i = 0; i < 3; i++) Obj("Page" + i, screens);
        // The ScrollRect shifts Screens by each drag's x delta.
        var scroll = pager.AddComponent<ScrollRect>();
        scroll.content = screens;
        Set(royale, "screenScroll", scroll, "screens", screens, "miniUI", tabBar);

        var effect = Add<ParticleSystem>("Effect");
        Set(effect.gameObject.AddComponent<ParticleRecycler>(), "e", effect, "duration", 1f);
    }

    static GameObject Obj(string name, Component parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, Component parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    // A screen and its content: hidden, transparent, taking no touches until shown.
    static T Screen<T>(out CanvasGroup content) where T : BaseScreenUI, new()
    {
        // The content object is named from the type, so HomeUI gives HomeContent and GameUI gives
        // GameContent.
        var screen = Add<T>(typeof(T).Name);
        content = Add<CanvasGroup>(typeof(T).Name.Replace("UI", "Content"), screen, false);
        content.alpha = 0;
        // With blocksRaycasts false, Engine.Click refuses every object under the content, so
        // nothing on a screen can be clicked until it is shown.
        content.blocksRaycasts = false;
        Set(screen, "content", content);
        return screen;
    }

    static GameObject Btn(string name, Component parent, UnityAction onClick, bool active = true)
    {
        var o = Obj(name, parent, active);
        o.AddComponent<Image>();
        o.AddComponent<Button>().onClick.AddListener(onClick);
        return o;
    }

    static UIToggleSpriteSwap Toggle(string name, Component parent)
    {
        var toggle = Btn(name, parent, null).AddComponent<UIToggleSpriteSwap>();
        Set(toggle, "spriteOn", new Sprite { name = "SoundOn" }, "spriteOff", new Sprite { name = "SoundOff" });
        // The toggle flips on the button's click, and its sprite stays unset until IsOn is first
        // assigned.
        toggle.GetComponent<Button>().onClick.AddListener(toggle.OnClick);
        return toggle;
    }

    // Sets private serialized fields, base classes' too, as the scene file does.
    static void Set(object target, params object[] fields)
    {
        // Values come in name-then-value pairs, and each name is looked up on the type and on
        // every base, so a field declared in a base class is found. A name that matches no field
        // is skipped without error, while a value of the wrong type makes SetValue throw.
        for (int i = 0; i < fields.Length; i += 2)
            for (var t = target.GetType(); t != null; t = t.BaseType)
                t.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(target, fields[i + 1]);
    }
}
