// The build's scenes, in build order, each built in code from the game's own components with plain
// values: the stand-in for the scene files that the Unity player loads.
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
            page.Set(field, Text(char.ToUpper(field[0]) + field[1..])).Set(field + "LastRun", Text(char.ToUpper(field[0]) + field[1..] + "LastRun"));
        Notice();
        Loader();
    }

    static void Level1()
    {
    }

    static void TutorialPage1()
    {
        TutorialPageController page = Obj("TutorialPage").AddComponent<TutorialPageController>();
        foreach ((string field, string text) in new[] {
            ("wheelieTile", "Wheelie: lift one wheel"), ("jumpTile", "Jump"), ("airtimeTile", "Air time: both wheels up"),
            ("airJumpTile", "Air jump: jump once in the air"), ("doubleJumpTile", "Double jump: jump twice in the air"),
            ("megaJumpTile", "Mega jump: jumps go higher"), ("megaBoostTile", "Mega boost: a burst of speed"), ("level2Tile", "Level 2") })
            page.Set(field, Text(char.ToUpper(field[0]) + field[1..], text, active: false).gameObject);
        Loader();
    }

    static void TutorialPage2()
    {
        Loader();
    }
}
