/*
 * Drives the menu scenes in fresh game processes and checks the scenes loaded, the shows and what
 * ends up in the saves. ToMenu waits out the splash, and Played gives a record with the tutorial
 * flag cleared, like a slot already played. Slot names and records written before Play go through
 * this process's SaveManager, so a GameRun must be built first to point it at the run's folder.
 */
using Xunit;

/// <summary>The menu screens, driven through the start as a player types.</summary>
public class ScreenTests
{
    const string ToMenu = "wait 2.1";
    const string ChooseSlot1 = "click SaveFileButtons.ChooseSave 1";
    static SaveObject Played() => new SaveObject { loadTutorialNextScene = false };

    [Fact]
    public void SplashPassesToMainMenuWhileTheMusicPlaysOn()
    {
        GameRun run = new GameRun().Play("show", ToMenu, "wait 20", "show", "wait 10", "show");

        // The Theme starts once on the splash and carries over into the main menu. Its volume is
        // 0.15 twenty seconds in and 0.3 again ten seconds later.
        Assert.Equal(new[] { "Splash Scene", "Main Menu" }, run.Loads);
        Assert.Contains("Music: playing Theme, volume 0.3", run.Shows[0]);
        Assert.Contains("Main Menu\nMusic: playing Theme, volume 0.15", run.Shows[1]);
        Assert.Contains("Music: playing Theme, volume 0.3", run.Shows[2]);
        Assert.Equal(1, run.Count("sound: Theme"));
    }

    [Fact]
    public void MainMenuButtonsLoadTheirScenesAndQuitEnds()
    {
        GameRun run = new GameRun().Play(ToMenu, "click LevelLoader.LoadLevel", "click LevelLoader.LoadMainMenu",
            "click LevelLoader.LoadAchievementsScene", "click LevelLoader.LoadOptionsScene", "click LevelLoader.LoadMainMenu",
            "click LevelLoader.LoadTutorial", "click LevelLoader.LoadMainMenu", "click LevelLoader.QuitGame", "show");

        // With no slot chosen yet, LoadLevel and LoadAchievementsScene both lead to the save list.
        // After QuitGame the process ends, so the last show prints nothing.
        Assert.Equal(new[] { "Splash Scene", "Main Menu", "Choose Save File", "Main Menu", "Choose Save File", "Options",
            "Main Menu", "Tutorial Page 1", "Main Menu" }, run.Loads);
        Assert.Empty(run.Shows);
    }

    [Fact]
    public void ChosenSlotOpensTheTutorialOnceThenTheMainMenu()
    {
        GameRun run = new GameRun();
        // The names are written after the GameRun exists, since its constructor sets the folder
        // they go to.
        SaveManager.ChangeSaveFileName("Ann", 1);
        SaveManager.ChangeSaveFileName("Bo", 3);
        run.Play(ToMenu, "click LevelLoader.LoadChooseSave", "show", ChooseSlot1, "click LevelLoader.LoadChooseSave", ChooseSlot1, "show");

        Assert.Contains("Slot1: \"Ann\"\nSlot2: \"\"\nSlot3: \"Bo\"", run.Shows[0]);
        // The first pick of a fresh slot opens the tutorial, and the second pick goes to the main
        // menu, which shows the slot's name.
        Assert.Equal(new[] { "Tutorial Page 1", "Choose Save File", "Main Menu" }, run.Loads[^3..]);
        Assert.Contains("PlayerName: \"Ann\"", run.Shows[1]);
    }

    [Fact]
    public void NewSaveAsksForANameAndTheSlotTakesIt()
    {
        GameRun run = new GameRun();
        SaveManager.ChangeSaveFileName("New Save", 2);
        run.Play(ToMenu, "click LevelLoader.LoadChooseSave", "click SaveFileButtons.ChooseSave 2", "show",
            "click InputSaveFileNameController.SubmitName Zoe Park", "show");

        // A slot named New Save asks for a name first. The submitted name, space included,
        // replaces it on screen and in the save.
        Assert.Contains("NameField: open", run.Shows[0]);
        Assert.Contains("Slot2: \"Zoe Park\"", run.Shows[1]);
        Assert.DoesNotContain("NameField", run.Shows[1]);
        Assert.Equal("Zoe Park", SaveManager.GetSaveFileName(2));
    }

    [Fact]
    public void DeletingASaveAsksFirstThenResetsTheSlot()
    {
        GameRun run = new GameRun().Save(3, new SaveObject { totalFlips = 7, loadTutorialNextScene = false }, "Max");
        run.Play(ToMenu, "click LevelLoader.LoadChooseSave", "click SaveFileButtons.ActivateAreYouSureCanvas 3", "show",
            "click SaveFileButtons.DontDeleteSave", "show", "click SaveFileButtons.ActivateAreYouSureCanvas 3", "click SaveFileButtons.DeleteSave", "show");

        Assert.Contains("AreYouSureCanvas: open", run.Shows[0]);
        Assert.DoesNotContain("AreYouSureCanvas", run.Shows[1]);
        Assert.Contains("Slot3: \"Max\"", run.Shows[1]);
        // Declining keeps the slot. Deleting renames it New Save and resets its record to a fresh
        // one, with the tutorial flag set again.
        Assert.Contains("Slot3: \"New Save\"", run.Shows[2]);
        Assert.DoesNotContain("AreYouSureCanvas", run.Shows[2]);
        SaveObject reset = GameRun.Record(3);
        Assert.Equal(0, reset.totalFlips);
        Assert.True(reset.loadTutorialNextScene);
    }

    [Fact]
    public void TutorialShowsUnlockedAbilitiesAndClearsTheNewAbilityFlag()
    {
        GameRun run = new GameRun().Save(1, new SaveObject { hasUnlockedWheelie = true, hasUnlockedJump = true, playerHasNewAbility = true, loadTutorialNextScene = false });
        run.Play(ToMenu, "click LevelLoader.LoadChooseSave", ChooseSlot1, "click LevelLoader.LoadTutorial", "show",
            "click LevelLoader.LoadNextTutorialPage", "click LevelLoader.LoadPreviousTutorialPage");

        // Only the unlocked abilities get tutorial tiles, and visiting the tutorial clears the
        // new-ability flag.
        Assert.Contains("WheelieTile: \"Wheelie: lift one wheel\"\nJumpTile: \"Jump\"\n", run.Shows[0]);
        Assert.DoesNotContain("AirtimeTile", run.Shows[0]);
        Assert.Equal(new[] { "Tutorial Page 1", "Tutorial Page 2", "Tutorial Page 1" }, run.Loads[^3..]);
        Assert.False(GameRun.Record(1).playerHasNewAbility);
    }

    [Fact]
    public void NewAbilityNoticeShowsOnlyWithTheFlag()
    {
        GameRun run = new GameRun().Save(1, new SaveObject { playerHasNewAbility = true, loadTutorialNextScene = false }).Save(2, Played());
        run.Play(ToMenu, "click LevelLoader.LoadChooseSave", ChooseSlot1, "show", "click LevelLoader.LoadChooseSave", "click SaveFileButtons.ChooseSave 2", "show");

        Assert.Contains("NewAbilityNotice: \"New ability unlocked! See the tutorial.\"", run.Shows[0]);
        // Slot 2 has no flag, so the notice text is empty rather than missing.
        Assert.Contains("NewAbilityNotice: \"\"", run.Shows[1]);
    }

    [Fact]
    public void RecordsShowAllTimeAndLastRunFigures()
    {
        GameRun run = new GameRun().Save(1, new SaveObject(3, 12, 4.5f, 2.25f, 6f, 3f, 2500, 2, 80f, 1) { loadTutorialNextScene = false });
        SaveManager.SaveLastRun(new SaveObject(2, 5, 1f, 1f, 2f, 1.5f, 900, 1, 90f, 0));
        run.Play(ToMenu, "click LevelLoader.LoadChooseSave", ChooseSlot1, "click LevelLoader.LoadRecordsScene", "show");

        // The last-run figures come from SaveLastRun, which is called here before Play.
        foreach (string figure in new[] { "TotalFlips: \"12\"", "BestFlips: \"3\"", "TotalWheelie: \"4.5\"", "BestWheelie: \"2.25\"", "TotalAirtime: \"6\"",
            "BestAirtime: \"3\"", "BestScore: \"2500\"", "Coins: \"2\"", "RedCoins: \"1\"", "TotalFlipsLastRun: \"5\"", "BestFlipsLastRun: \"2\"",
            "BestAirtimeLastRun: \"1.5\"", "BestScoreLastRun: \"900\"", "CoinsLastRun: \"1\"", "RedCoinsLastRun: \"0\"" })
            Assert.Contains(figure + "\n", run.Shows[0]);
    }

    [Fact]
    public void AchievementsLightWhatTheRecordsMeetAndSaveTheirAbilities()
    {
        GameRun run = new GameRun().Save(1, new SaveObject { totalFlips = 10, totalCoins = 1, loadTutorialNextScene = false });
        run.Play(ToMenu, "click LevelLoader.LoadChooseSave", ChooseSlot1, "click LevelLoader.LoadAchievementsScene", "show",
            "click AchievementsPageContoller.ClickMe", "click LevelLoader.LoadMainMenu", "click LevelLoader.LoadAchievementsScene", "show");

        const string Lit = "colour RGBA(1.00, 0.78, 0.00, 1.00)";
        // A met achievement shows the lit colour, and the flips tile also shows its caption and a
        // mark. The unmet wheelie tile keeps a 0.50 colour and has no mark. ClickMe lights only
        // after the click and a reload of the page.
        Assert.Contains("FlipsTile: " + Lit + "\nFlipsTileCaption: \"Do 10 flips\"\nFlipsTileMark: colour", run.Shows[0]);
        Assert.Contains("CoinTile: " + Lit, run.Shows[0]);
        Assert.Contains("WheelieTile: colour RGBA(0.50", run.Shows[0]);
        Assert.DoesNotContain("WheelieTileMark", run.Shows[0]);
        Assert.DoesNotContain("ClickMeTile: " + Lit, run.Shows[0]);
        Assert.Contains("ClickMeTile: " + Lit, run.Shows[1]);
        SaveObject saved = GameRun.Record(1);
        // Visiting the page saved the unlocks and clickedMe. With 10 flips and one coin, jump
        // stays locked.
        Assert.True(saved.hasUnlockedWheelie && saved.hasUnlockedAirJump && saved.hasUnlockedAirtime && saved.clickedMe);
        Assert.False(saved.hasUnlockedJump);
    }

    [Fact]
    public void OptionsSetTheSkyboxAndWriteTheDropdownValues()
    {
        GameRun run = new GameRun().Play(ToMenu, "click LevelLoader.LoadOptionsScene", "click DropdownSample.OnButtonClick", "show",
            "choose DropdownWithPlaceholder 2", "choose Dropdown 1", "click DropdownSample.OnButtonClick", "choose SkyboxDropdown 2", "show", "wait 1", "show");

        // With no selection, the sample button writes an error. Picking 2 on
        // DropdownWithPlaceholder and 1 on Dropdown gives "1 - 2", with Dropdown's value first.
        Assert.Contains("SelectedValues: \"Error: Please make a selection\"", run.Shows[0]);
        Assert.Contains("Skybox: Day", run.Shows[0]);
        Assert.Contains("SelectedValues: \"Selected values:\\n1 - 2\"", run.Shows[1]);
        Assert.Contains("SkyboxDropdown: dropdown 2", run.Shows[1]);
        Assert.Contains("Skybox: Night", run.Shows[2]);
        // Night shows after the wait, and the skybox keeps turning about 1 per second, checked to
        // one decimal place.
        Assert.Equal(1f, GameRun.SkyboxRotation(run.Shows[2]) - GameRun.SkyboxRotation(run.Shows[1]), 1);
    }

    [Fact]
    public void WrongCommandsPrintAnErrorAndTheHostGoesOn()
    {
        GameRun run = new GameRun().Play("dance", "click LevelLoader.Fly", "click SaveFileButtons.ChooseSave 1", "enter Nobody Ground", "wait 2.1", "show");

        Assert.Contains("Error: unknown command dance", run.Output);
        Assert.Contains("Error: LevelLoader has no method Fly", run.Output);
        // Each bad command prints its own error and the host goes on. ChooseSave fails before the
        // save list exists, and the later wait still reaches the main menu.
        Assert.Contains("Error: no active SaveFileButtons", run.Output);
        Assert.Contains("Error: no active object Nobody", run.Output);
        Assert.Contains("Main Menu", run.Shows[0]);
    }
}
