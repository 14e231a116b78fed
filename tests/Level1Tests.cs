/*
 * Plays level 1 in a new game process per ride and checks what the host prints (shows, sound and
 * effect lines, scene loads) and the records the game saves. Ride prepares slot 1 and brings each
 * ride to the player standing on the ground before the test's own commands. Number reads figures
 * out of a show, and Lift, Land and Jump are shared command strings. Several tests compare a ride
 * with an ability unlocked against one without.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Level 1, ridden through the start as a player types, from the save slot 1 record given.</summary>
public class Level1Tests
{
    /// <summary>
    /// The tutorial flag is cleared so that picking the slot goes on without the first tutorial
    /// page. The lead-in waits 2.1 s for the splash to reach the main menu, picks slot 1, loads the
    /// level and sets the player on the ground.
    /// </summary>
    static GameRun Ride(SaveObject record, params string[] commands)
    {
        record.loadTutorialNextScene = false;
        return new GameRun().Save(1, record).Play(new[] { "wait 2.1", "click LevelLoader.LoadChooseSave", "click SaveFileButtons.ChooseSave 1",
            "click LevelLoader.LoadLevel", "touch Player Ground" }.Concat(commands).ToArray());
    }

    /// <summary>
    /// Takes the first number after the label, past an optional bracket: "Player: rotation 310"
    /// gives 310 and "texture offset (0.05, 0)" gives 0.05. A missing label leaves an empty group,
    /// so float.Parse throws and the test fails.
    /// </summary>
    static float Number(string show, string label) =>
        float.Parse(Regex.Match(show, Regex.Escape(label) + @" \(?(-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);

    static readonly string[] Lift = { "exit BackWheel Ground", "exit FrontWheel Ground" };
    static readonly string[] Land = { "enter BackWheel Ground", "enter FrontWheel Ground" };
    const string Jump = "press PlayerController.PlayerJump";

    [Fact]
    public void BoostSlowdownTiltAndTheDustTrail()
    {
        GameRun run = Ride(new SaveObject(), "press PlayerController.Boost", "show", "release PlayerController.Boost", "press PlayerController.Slowdown", "show",
            "release PlayerController.Slowdown", "press PlayerController.RotatePlayer 1", "wait 0.5", "release PlayerController.RotatePlayer", "show",
            "leave Player Ground", "show", "touch Player Ground", "show");

        // Boost makes the ground run at 15, slowdown at 5, and neither at 10.
        Assert.Contains("Ground: speed 15", run.Shows[0]);
        Assert.Contains("Ground: speed 5", run.Shows[1]);
        Assert.Contains("Ground: speed 10", run.Shows[2]);
        Assert.InRange(Number(run.Shows[2], "Player: rotation"), 300f, 320f);
        Assert.DoesNotContain("DustTrail:", run.Shows[3]);
        // Off the ground the show lists no DustTrail at all. Back on it, the trail has the colour
        // range that the mega boost test also expects once a boost ends.
        Assert.Contains("DustTrail: particles RGBA(0.60, 0.50, 0.40, 1.00) to RGBA(0.80, 0.70, 0.60, 1.00); playing Sliding", run.Shows[4]);
    }

    [Fact]
    public void FlipsInTheAirScoreAndAChainGetsItsBonusOnLanding()
    {
        GameRun twice = Ride(new SaveObject(), "leave Player Ground", "press PlayerController.RotatePlayer -1", "wait 1.5",
            "release PlayerController.RotatePlayer", "wait 0.8", "show", "touch Player Ground", "show");
        GameRun fake = Ride(new SaveObject(), "leave Player Ground", "press PlayerController.RotatePlayer -1", "wait 1",
            "press PlayerController.RotatePlayer 2", "wait 1", "release PlayerController.RotatePlayer", "wait 0.6", "touch Player Ground", "show");

        // Turning for 1.5 s and coasting for 0.8 s in the air gives two Flip sounds and 200 before
        // landing, and the landing raises this to 300 as Double Flip. The fake ride reverses the
        // turn at double input, counts no flip and scores 50 as Fake Flip!
        Assert.Equal(2, twice.Count("sound: Flip (Player)"));
        Assert.Contains("Score: \"200\"\nTrickText: \"\"", twice.Shows[0]);
        Assert.Contains("Score: \"300\"\nTrickText: \"Double Flip\"", twice.Shows[1]);
        Assert.Contains("Score: \"50\"\nTrickText: \"Fake Flip!\"", fake.Shows[0]);
        Assert.DoesNotContain("sound: Flip", fake.Output);
    }

    [Fact]
    public void WheelieScoresOnlyWhenUnlocked()
    {
        string[] wheelie = { "exit BackWheel Ground", "wait 1.5", "enter BackWheel Ground", "show" };
        GameRun unlocked = Ride(new SaveObject { hasUnlockedWheelie = true }, wheelie);
        GameRun locked = Ride(new SaveObject(), wheelie);

        Assert.Contains("sound: Wheelie (Player)", unlocked.Output);
        // 1.5 s on the back wheel reads as 1 Second Wheelie for 250. Without the unlock, the same
        // ride scores nothing.
        Assert.Contains("Score: \"250\"\nTrickText: \"1 Second Wheelie\"", unlocked.Shows[0]);
        Assert.Contains("Score: \"0\"\nTrickText: \"\"", locked.Shows[0]);
        Assert.DoesNotContain("sound: Wheelie", locked.Output);
    }

    [Fact]
    public void AirTimeScoresOnLandingAndTheCameraZoomsOutMeanwhile()
    {
        GameRun run = Ride(new SaveObject { hasUnlockedAirtime = true }, Lift.Concat(new[] { "wait 2", "show" }).Concat(Land).Concat(new[] { "show", "wait 3", "show" }).ToArray());

        // The camera widens from about 5 on the ground to 7.5–8 after 2 s in the air. It is back
        // within 5–5.1 three seconds after landing.
        Assert.InRange(Number(run.Shows[0], "Camera: size"), 7.5f, 8f);
        Assert.Contains("Score: \"150\"\nTrickText: \"2 Seconds Air Time\"", run.Shows[1]);
        Assert.InRange(Number(run.Shows[2], "Camera: size"), 5f, 5.1f);
    }

    [Fact]
    public void JumpsNeedTheirAbilities()
    {
        string[] jumps = new[] { Jump, "show" }.Concat(Lift).Concat(new[] { "wait 0.5", Jump, "show", Jump, "show" }).ToArray();
        GameRun locked = Ride(new SaveObject(), jumps);
        GameRun groundOnly = Ride(new SaveObject { hasUnlockedJump = true }, jumps);
        GameRun all = Ride(new SaveObject { hasUnlockedJump = true, hasUnlockedAirJump = true, hasUnlockedDoubleJump = true, hasUnlockedMegaJump = true },
            Lift.Concat(new[] { "wait 0.5", Jump, "show", Jump, "show", Jump, "show" }).ToArray());

        Assert.All(locked.Shows, show => Assert.Contains("Player: rotation 0, velocity (0, 0)", show));
        Assert.DoesNotContain("sound: Jump", locked.Output);
        // The effect line comes just before the Jump sound. The ground jump sets an upward 8, and
        // the stub keeps velocities, so without the air abilities the later shows still read 8.
        // With all abilities, the air presses give 12, then 24, then leave it at 24.
        Assert.Contains("effect: JumpEffects\nsound: Jump (JumpEffects)", groundOnly.Output);
        Assert.All(groundOnly.Shows, show => Assert.Contains("velocity (0, 8)", show));
        Assert.Contains("velocity (0, 12)", all.Shows[0]);
        Assert.Contains("velocity (0, 24)", all.Shows[1]);
        Assert.Contains("velocity (0, 24)", all.Shows[2]);
    }

    [Fact]
    public void MegaBoostRunsItsEffectThenItsCooldown()
    {
        GameRun run = Ride(new SaveObject { hasUnlockedMegaBoost = true }, "show", "press PlayerController.MegaBoost", "wait 1", "show",
            "wait 2.1", "show", "press PlayerController.MegaBoost", "wait 5", "show", "press PlayerController.MegaBoost", "show");
        GameRun locked = Ride(new SaveObject(), "press PlayerController.MegaBoost", "show");

        // The slider starts full. One second into the boost, the ground runs at 25 with a
        // different trail colour range and the slider is down to 0.6–0.7. By 3.1 s the ground is
        // back at 10 and the slider is near 0.
        Assert.Contains("MegaBoostSlider: slider 1", run.Shows[0]);
        Assert.Contains("Ground: speed 25", run.Shows[1]);
        Assert.Contains("DustTrail: particles RGBA(0.00, 0.60, 1.00, 1.00) to RGBA(0.60, 0.90, 1.00, 1.00)", run.Shows[1]);
        Assert.InRange(Number(run.Shows[1], "MegaBoostSlider: slider"), 0.6f, 0.7f);
        Assert.InRange(Number(run.Shows[1], "Camera: size"), 6f, 8f);
        Assert.Contains("Ground: speed 10", run.Shows[2]);
        Assert.Contains("DustTrail: particles RGBA(0.60, 0.50, 0.40, 1.00)", run.Shows[2]);
        Assert.InRange(Number(run.Shows[2], "MegaBoostSlider: slider"), 0f, 0.1f);
        Assert.Contains("Ground: speed 10", run.Shows[3]);
        Assert.Contains("MegaBoostSlider: slider 1", run.Shows[3]);
        Assert.Contains("Ground: speed 25", run.Shows[4]);
        // Three presses give two MegaBoost sounds. The press during the cooldown does nothing, and
        // only the third press, after the slider refilled with one MegaBoostReady sound, boosts
        // again.
        Assert.Equal(2, run.Count("sound: MegaBoost (Player)"));
        Assert.Equal(1, run.Count("sound: MegaBoostReady (Player)"));
        Assert.DoesNotContain("MegaBoostSlider", locked.Shows[0]);
        Assert.Contains("Ground: speed 10", locked.Shows[0]);
    }

    [Fact]
    public void SlowMotionTogglesGameSpeed()
    {
        GameRun run = Ride(new SaveObject(), "show", "press PlayerController.Slowmotion", "wait 1", "show", "press PlayerController.Slowmotion", "wait 1", "show");

        // The skybox turns about 1 per second at normal speed, so a turn of 0.2–0.25 in the slowed
        // second means game time runs at a fifth to a quarter.
        Assert.InRange(GameRun.SkyboxRotation(run.Shows[1]) - GameRun.SkyboxRotation(run.Shows[0]), 0.2f, 0.25f);
        Assert.InRange(GameRun.SkyboxRotation(run.Shows[2]) - GameRun.SkyboxRotation(run.Shows[1]), 1f, 1.05f);
    }

    [Fact]
    public void CoinsAddToTheShownScoreAndGo()
    {
        GameRun run = Ride(new SaveObject(), "enter Player Coin1", "show", "enter Player RedCoin", "show", "enter Player Coin1", "wait 2", "show");

        // Coin1 shows 500 with a cloned CoinSound playing, and the red coin adds 1000. A second
        // touch of Coin1 finds it gone, and 2 s later the sound object is gone too.
        Assert.Contains("Score: \"500\"", run.Shows[0]);
        Assert.Contains("CoinSound(Clone): playing Coin", run.Shows[0]);
        Assert.Contains("Score: \"1500\"", run.Shows[1]);
        Assert.Contains("Error: no active object Coin1", run.Output);
        Assert.DoesNotContain("CoinSound", run.Shows[2]);
        // SaveManager here reads the game's saves, because the GameRun constructor pointed this
        // process's persistentDataPath at the run's folder.
        Assert.Equal(4, SaveManager.GetNumberOfCoins());
    }

    [Fact]
    public void CrashEndsTheRunUnlessDeathIsCheated()
    {
        GameRun run = Ride(new SaveObject(), "press CrashDetector.CheatDeath", "enter Head Ground", "exit Head Ground", "show",
            "press CrashDetector.UnCheatDeath", "enter Head Ground", "press PlayerController.Boost", "show",
            "exit Head Ground", "enter Head Ground", "exit Head Ground", "enter Head Ground", "wait 1.5");

        Assert.DoesNotContain("Body: IsDead", run.Shows[0]);
        Assert.Contains("Body: IsDead", run.Shows[1]);
        Assert.Contains("CrashEffect: particles", run.Shows[1]);
        Assert.Contains("Ground: speed 10", run.Shows[1]);
        // Four head hits give three Crash sounds. The cheated hit leaves the body alive, and once
        // it dies boost no longer speeds the ground. The run ends in Records with shortestTime
        // still 1000000, a fresh record's figure.
        Assert.Equal(3, run.Count("sound: Crash (Head)"));
        Assert.Equal("Records", run.Loads[^1]);
        Assert.Equal(1000000f, SaveManager.LoadLastRun().shortestTime);
        Assert.True(GameRun.Record(1).diedThree);
    }

    [Fact]
    public void FinishSavesTheRunAndShowsItInTheRecords()
    {
        GameRun run = Ride(new SaveObject { bestScore = 500, totalFlips = 3 }, "enter Player Coin2", "wait 1", "enter Player FinishLine", "enter Player FinishLine", "show", "wait 2", "show");

        Assert.Equal(1, run.Count("effect: FinishEffect\nsound: Finish (FinishLine)"));
        // Of two finish entries, only one fires the effect and sound. The run's 1500 beats the
        // saved 500 as best score, total flips stay at the saved 3, and the one second ridden
        // gives a shortestTime of 1 to 1.1.
        Assert.Contains("Score: \"1500\"", run.Shows[0]);
        Assert.Equal("Records", run.Loads[^1]);
        Assert.Contains("TotalFlips: \"3\"\nTotalFlipsLastRun: \"0\"", run.Shows[1]);
        Assert.Contains("BestScore: \"1500\"\nBestScoreLastRun: \"1500\"", run.Shows[1]);
        SaveObject best = GameRun.Record(1);
        Assert.InRange(best.shortestTime, 1f, 1.1f);
        Assert.True(best.hasUnlockedAirJump);
    }

    [Fact]
    public void SkippingTheFinishLightsItsAchievementAndUnlocksMegaBoost()
    {
        GameRun run = Ride(new SaveObject(), "enter Player SkipTrigger", "click LevelLoader.LoadAchievementsScene", "show");

        // SkipFinishTile shows the lit colour that the achievement tests check for, and the skip
        // alone unlocks MegaBoost.
        Assert.Contains("SkipFinishTile: colour RGBA(1.00, 0.78, 0.00, 1.00)", run.Shows[0]);
        Assert.True(GameRun.Record(1).hasUnlockedMegaBoost);
    }

    [Fact]
    public void PauseHoldsTheGameUntilResumedRestartedOrLeft()
    {
        GameRun run = Ride(new SaveObject(), "press LevelController.CheckForPause", "show", "wait 1", "show", "press LevelController.CheckForPause", "show",
            "click LevelController.ResetLevel", "press LevelController.CheckForPause", "click LevelController.LoadMainMenu");

        // While paused, Sliding stops and the skybox holds still for a second. The second press
        // closes the canvas and Sliding plays again. ResetLevel reloads level 1, and LoadMainMenu
        // still works while paused.
        Assert.Contains("PauseCanvas: open", run.Shows[0]);
        Assert.DoesNotContain("playing Sliding", run.Shows[0]);
        Assert.Equal(GameRun.SkyboxRotation(run.Shows[0]), GameRun.SkyboxRotation(run.Shows[1]));
        Assert.DoesNotContain("PauseCanvas", run.Shows[2]);
        Assert.Contains("playing Sliding", run.Shows[2]);
        Assert.Equal(new[] { "Level 1", "Level 1", "Main Menu" }, run.Loads[^3..]);
    }

    [Fact]
    public void BackgroundScrollsAndSkyboxTurnsWithTime()
    {
        GameRun run = Ride(new SaveObject(), "show", "wait 2", "show");

        // That is about 0.05 of offset and 1 of skybox turn per second.
        Assert.InRange(Number(run.Shows[1], "Background: texture offset") - Number(run.Shows[0], "Background: texture offset"), 0.09f, 0.11f);
        Assert.InRange(GameRun.SkyboxRotation(run.Shows[1]) - GameRun.SkyboxRotation(run.Shows[0]), 1.9f, 2.1f);
    }
}
