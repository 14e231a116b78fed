// The build's scenes, in build order, each built in code from the game's own components with plain
// values: the stand-in for the scene files that the Unity player loads.
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    public static readonly (string, Action)[] All =
    {
        ("Splash Scene", SplashScene),
        ("Main Menu", MainMenu),
        ("Choose Save File", ChooseSaveFile),
        ("Options", Options),
        ("Achievements", Achievements),
        ("Records", RecordsScene),
        ("Level 1", Level1),
        ("Tutorial Page 1", TutorialPage1),
        ("Tutorial Page 2", TutorialPage2),
    };

    /// <summary>What a dropdown calls when its value changes, as wired in the scene.</summary>
    public static readonly Dictionary<GameObject, Action> OnValueChanged = new();

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    static TextMeshProUGUI Text(string name, string text = "", GameObject parent = null, bool active = true)
    {
        TextMeshProUGUI label = Obj(name, parent, active: active).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    static AudioSource Audio(GameObject go, string clip = null)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip == null ? null : new AudioClip(clip);
        return source;
    }

    /// <summary>An object's name from the field it fills: the field's name, capitalised.</summary>
    static string ObjectName(string field) => char.ToUpper(field[0]) + field[1..];

    static LevelLoader Loader() => Obj("LevelLoader").AddComponent<LevelLoader>();

    static void Notice() =>
        Text("NewAbilityNotice").gameObject.AddComponent<CheckForNewAbility>().Set("noticeForPlayer", "New ability unlocked! See the tutorial.");

    /// <summary>The achievement requirements, one set for the Achievements page and Level 1.</summary>
    static Records Requirements() => Obj("Records").AddComponent<Records>()
        .Set("numberOfFlipsForAchievement", 10).Set("wheelieTimeForAchievement", 5f).Set("airTimeForAchievement", 5f)
        .Set("scoreForAchievement", 3000).Set("numberOfRedCoinsForAchievement", 1);

    static void SplashScene()
    {
        Loader().Set("secondsInSplashScene", 2f);
        GameObject music = Obj("Music");
        Audio(music, "Theme").volume = 0.3f;
        music.AddComponent<MusicPlayer>().Set("lowVolume", 0.15f).Set("highVolume", 0.3f)
            .Set("secondsMarkToLowerVolume", 20f).Set("secondsMarkToUpVolume", 10f);
    }

    static void MainMenu()
    {
        Loader();
        Text("PlayerName").gameObject.AddComponent<PlayerName>();
        Notice();
    }

    static void ChooseSaveFile()
    {
        GameObject nameField = Obj("NameField", active: false);
        nameField.AddComponent<Canvas>();
        Obj("SaveFileButtons").AddComponent<SaveFileButtons>()
            .Set("input", nameField.AddComponent<InputSaveFileNameController>())
            .Set("savefile1", Text("Slot1")).Set("savefile2", Text("Slot2")).Set("savefile3", Text("Slot3"))
            .Set("areYouSureCanvas", Obj("AreYouSureCanvas", active: false).AddComponent<Canvas>());
        Loader();
    }

    static void Options()
    {
        GameObject skyboxes = Obj("SkyboxDropdown");
        skyboxes.AddComponent<Dropdown>();
        SkyboxChanger changer = skyboxes.AddComponent<SkyboxChanger>();
        changer.Skyboxes = new[] { new Material("Day"), new Material("Sunset"), new Material("Night") };
        skyboxes.AddComponent<SkyboxRotator>();
        RenderSettings.skybox = changer.Skyboxes[0];
        OnValueChanged[skyboxes] = () => Engine.Call(changer, "ChangeSkybox");

        TMP_Dropdown withoutPlaceholder = Obj("Dropdown").AddComponent<TMP_Dropdown>();
        TMP_Dropdown withPlaceholder = Obj("DropdownWithPlaceholder").AddComponent<TMP_Dropdown>();
        withPlaceholder.value = -1;
        Obj("DropdownSample").AddComponent<DropdownSample>().Set("text", Text("SelectedValues"))
            .Set("dropdownWithoutPlaceholder", withoutPlaceholder).Set("dropdownWithPlaceholder", withPlaceholder);
        Loader();
    }

    static GameObject Tile(string name, string caption)
    {
        GameObject tile = Obj(name);
        tile.AddComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        Text(name + "Caption", caption, tile);
        Obj(name + "Mark", tile, active: false).AddComponent<Image>();
        return tile;
    }

    static void Achievements()
    {
        Obj("AchievementsPage").AddComponent<AchievementsPageContoller>()
            .Set("flipsTile", Tile("FlipsTile", "Do 10 flips")).Set("wheelieTile", Tile("WheelieTile", "Wheelie for 5 seconds"))
            .Set("collectCoinTile", Tile("CoinTile", "Collect a coin")).Set("airtimeTile", Tile("AirTimeTile", "5 seconds of air time"))
            .Set("highScoreTile", Tile("HighScoreTile", "Score 3000")).Set("skipFinishTile", Tile("SkipFinishTile", "Skip the finish"))
            .Set("clickMeTile", Tile("ClickMeTile", "Click me")).Set("collectRedCoinTile", Tile("RedCoinTile", "Collect the red coin"))
            .Set("dieThreeTile", Tile("DieThreeTile", "Crash three times in one run"))
            .Set("achievementActivatedColor", new Color32(255, 200, 0, 255));
        Requirements();
        Loader();
    }

    static void RecordsScene()
    {
        RecordsPage page = Obj("RecordsPage").AddComponent<RecordsPage>();
        foreach (string field in new[] { "totalFlips", "bestFlips", "totalWheelie", "bestWheelie", "totalAirtime", "bestAirtime", "bestScore", "coins", "redCoins" })
            page.Set(field, Text(ObjectName(field))).Set(field + "LastRun", Text(ObjectName(field) + "LastRun"));
        Notice();
        Loader();
    }

    static void Level1()
    {
        GameObject ground = Obj("Ground", tag: "Ground");
        ground.AddComponent<Collider2D>();
        ground.AddComponent<SurfaceEffector2D>().speed = 10f;
        ground.AddComponent<Ground>();

        GameObject dust = Obj("DustTrail");
        Color dustColor1 = new Color(0.6f, 0.5f, 0.4f), dustColor2 = new Color(0.8f, 0.7f, 0.6f);
        dust.AddComponent<ParticleSystem>().startColor = new ParticleSystem.MinMaxGradient(dustColor1, dustColor2);
        AudioSource slidingSound = Audio(dust, "Sliding");
        DustTrail dustTrail = dust.AddComponent<DustTrail>().Set("normalColor1", dustColor1).Set("normalColor2", dustColor2)
            .Set("meagBoostColor1", new Color(0f, 0.6f, 1f)).Set("meagBoostColor2", new Color(0.6f, 0.9f, 1f));

        GameObject megaBoostSlider = Obj("MegaBoostSlider", active: false);
        GameObject player = Obj("Player", tag: "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        Audio(player);
        player.AddComponent<PlayerController>().Set("torqueAmount", 360f).Set("boostSpeed", 15f).Set("megaBoostSpeed", 25f)
            .Set("normalSpeed", 10f).Set("slowSpeed", 5f).Set("jumpAmount", 8f).Set("megaJumpAmount", 12f)
            .Set("megaBoostEffectTime", 3f).Set("megaBoostCooldownTime", 5f).Set("jumpedTooLateTime", 0.2f)
            .Set("megaBoostActivatedSound", new AudioClip("MegaBoost")).Set("megaBoostReadySound", new AudioClip("MegaBoostReady"))
            .Set("megaBoostActivateSoundVolume", 0.7f).Set("megaBoostReadySoundVolume", 0.7f)
            .Set("megaBoostSlider", megaBoostSlider.AddComponent<Slider>()).Set("dustTrail", dustTrail);
        player.AddComponent<FlipsController>().Set("flipSound", new AudioClip("Flip"));
        player.AddComponent<AirTimeController>().Set("airTimeFinishSound", new AudioClip("AirTime"));
        player.AddComponent<WheelieController>().Set("wheelieFinishSound", new AudioClip("Wheelie"));
        GameObject body = Obj("Body", player);
        body.AddComponent<Animator>();
        body.AddComponent<PlayerDeath>();
        GameObject head = Obj("Head", player);
        head.AddComponent<Collider2D>();
        Audio(head);
        head.AddComponent<CrashDetector>().Set("secondsAfterLose", 1.5f).Set("crashSound", new AudioClip("Crash"))
            .Set("crashhEffect", Obj("CrashEffect", head).AddComponent<ParticleSystem>());
        foreach (string wheel in new[] { "BackWheel", "FrontWheel" })
        {
            GameObject detector = Obj(wheel, player, "Wheelie Detector");
            detector.AddComponent<Collider2D>();
            detector.AddComponent<WheelieDetector>();
        }

        GameObject jumpEffects = Obj("JumpEffects");
        Audio(jumpEffects);
        jumpEffects.AddComponent<JumpEffects>().Set("jumpEffect", jumpEffects.AddComponent<ParticleSystem>()).Set("jumpSound", new AudioClip("Jump"));
        GameObject camera = Obj("Camera");
        CinemachineVirtualCamera vcam = camera.AddComponent<CinemachineVirtualCamera>();
        vcam.m_Lens.OrthographicSize = 5f;
        camera.AddComponent<CameraController>().Set("vcam", vcam).Set("defaultDistance", 5f).Set("farDistance", 8f)
            .Set("zoomLerpSpeedOut", 2f).Set("zoomLerpSpeedIn", 2f);

        GameObject coinSound = Engine.Prefab(new GameObject("CoinSound"));
        Audio(coinSound, "Coin").playOnAwake = true;
        GameObject coins = Obj("Coins");
        coins.AddComponent<CountCoins>();
        foreach (string name in new[] { "Coin1", "Coin2", "Coin3", "RedCoin" })
        {
            GameObject coin = Obj(name, coins, "Coin");
            coin.AddComponent<Collider2D>();
            coin.AddComponent<Coin>().Set("coinSound", coinSound).Set("isRedCoin", name == "RedCoin");
        }

        GameObject finish = Obj("FinishLine");
        finish.AddComponent<Collider2D>();
        Audio(finish, "Finish");
        finish.AddComponent<FinishLine>().Set("finishEffect", Obj("FinishEffect", finish).AddComponent<ParticleSystem>())
            .Set("secondsAfterFinish", 2f).Set("scoreForFinish", 1000);
        GameObject skipTrigger = Obj("SkipTrigger");
        skipTrigger.AddComponent<Collider2D>();
        skipTrigger.AddComponent<SkippedTheFinish>();

        Text("Score").gameObject.AddComponent<ScoreText>().Set("flipScore", 100).Set("fakeFlipScore", 50).Set("wheelieScore", 100);
        GameObject trick = Text("TrickText").gameObject;
        trick.AddComponent<Animator>();
        trick.AddComponent<TrickText>().Set("secForAirTimeSize3", 3).Set("secForAirTimeSize4", 5).Set("secForWheelieSize3", 3).Set("secForWheelieSize4", 5);
        Obj("Timer").AddComponent<Timer>();
        Requirements();
        Loader();
        Obj("LevelController").AddComponent<LevelController>()
            .Set("pauseCanvas", Obj("PauseCanvas", active: false).AddComponent<Canvas>()).Set("audioSourceSlidingSound", slidingSound);
        GameObject background = Obj("Background");
        Renderer backgroundRenderer = background.AddComponent<Renderer>();
        backgroundRenderer.material = new Material("Background");
        background.AddComponent<BackgroundScroller>().Set("speed", 0.05f).Set("bgRend", backgroundRenderer);
        Obj("Sky").AddComponent<SkyboxRotator>();
        RenderSettings.skybox = new Material("Sky");
    }

    static void TutorialPage1()
    {
        TutorialPageController page = Obj("TutorialPage").AddComponent<TutorialPageController>();
        foreach ((string field, string text) in new[] {
            ("wheelieTile", "Wheelie: lift one wheel"), ("jumpTile", "Jump"), ("airtimeTile", "Air time: both wheels up"),
            ("airJumpTile", "Air jump: jump once in the air"), ("doubleJumpTile", "Double jump: jump twice in the air"),
            ("megaJumpTile", "Mega jump: jumps go higher"), ("megaBoostTile", "Mega boost: a burst of speed"), ("level2Tile", "Level 2") })
            page.Set(field, Text(ObjectName(field), text, active: false).gameObject);
        Loader();
    }

    static void TutorialPage2()
    {
        Loader();
    }
}
