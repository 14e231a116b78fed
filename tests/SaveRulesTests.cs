/*
 * Tests the save rules directly in the test process. The constructor, which xUnit runs again for
 * each test, points Application.persistentDataPath at a new temporary folder, so every test starts
 * with empty slots. The assembly attribute turns off parallel runs for all test classes, since
 * that path and the active slot are static state that every test shares. MakeRecords gives a
 * Records component its achievement thresholds for CompareBestRecords.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveRulesTests
{
    public SaveRulesTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("save-rules").FullName;
    }

    [Fact]
    public void ChosenSlotSavesAndLoadsBackEveryField()
    {
        SaveObject saved = new SaveObject();
        FieldInfo[] fields = typeof(SaveObject).GetFields();
        for (int i = 0; i < fields.Length; i++)
        {
            object value = fields[i].GetValue(saved);
            // Each int gets its field index plus 1, each float its index plus 0.5, and each bool
            // is flipped. For example, a float at index 3 gets 3.5. Ints and floats therefore
            // differ from field to field, and a value loaded into the wrong field fails the check.
            fields[i].SetValue(saved, value switch { int => i + 1, float => i + 0.5f, bool b => !b, _ => value });
        }
        SaveManager.ChooseActiveSave(2);
        SaveManager.Save(saved);
        SaveManager.ChooseActiveSave(1);
        // Slot 1, never saved, still loads a fresh record, so saving slot 2 left it alone.
        Assert.True(SaveManager.Load().loadTutorialNextScene);

        SaveManager.ChooseActiveSave(2);
        SaveObject loaded = SaveManager.Load();
        foreach (FieldInfo field in fields)
            Assert.Equal(field.GetValue(saved), field.GetValue(loaded));
    }

    [Fact]
    public void SlotWithNoFileLoadsAFreshRecord()
    {
        SaveManager.ChooseActiveSave(3);
        SaveObject fresh = SaveManager.Load();
        Assert.Equal(1000000f, fresh.shortestTime);
        Assert.True(fresh.loadTutorialNextScene);
        Assert.Equal(0, fresh.totalFlips);
        Assert.False(fresh.hasUnlockedJump);
    }

    [Fact]
    public void SlotsKeepTheirOwnNames()
    {
        SaveManager.ChangeSaveFileName("Ann", 2);
        SaveManager.ChangeSaveFileName("Bob", 3);
        Assert.Equal("", SaveManager.GetSaveFileName(1));
        Assert.Equal("Ann", SaveManager.GetSaveFileName(2));
        // An unnamed slot in range gives an empty name, and slot 4 gives null.
        Assert.Null(SaveManager.GetSaveFileName(4));

        SaveManager.ChooseActiveSave(3);
        Assert.Equal(3, SaveManager.GetActiveSaveFileNumber());
        Assert.Equal("Bob", SaveManager.GetActiveSaveFileName());
    }

    static Records MakeRecords() => new GameObject("Records").AddComponent<Records>()
        .Set("numberOfFlipsForAchievement", 10).Set("wheelieTimeForAchievement", 5f).Set("airTimeForAchievement", 5f)
        .Set("scoreForAchievement", 5000).Set("numberOfRedCoinsForAchievement", 2);

    [Fact]
    public void BestRecordKeepsTheBestOfOldAndLastRun()
    {
        SaveManager.ChooseActiveSave(1);
        SaveManager.Save(new SaveObject(2, 4, 1f, 0.5f, 3f, 2f, 900, 0, 80f, 0) { clickedMe = true });

        MakeRecords().CompareBestRecords(new SaveObject(1, 6, 0.5f, 0.2f, 4f, 1f, 800, 0, 60f, 1));

        SaveObject best = SaveManager.Load();
        // Each figure keeps the better of old and last run: the larger, or the smaller for
        // shortestTime. Totals are not added, so totalFlips is 6, not 4 + 6. clickedMe stays from
        // the old record, and with no threshold met none of the checked abilities unlocks.
        Assert.Equal((2, 6, 1f, 0.5f, 4f, 2f, 900, 60f, 1), (best.bestConsecutiveFlips, best.totalFlips, best.totalWheelieTime, best.bestWheelieTime, best.totalAirTime, best.bestlAirTime, best.bestScore, best.shortestTime, best.totalRedCoins));
        Assert.True(best.clickedMe);
        Assert.False(best.loadTutorialNextScene);
        Assert.False(best.hasUnlockedWheelie || best.hasUnlockedJump || best.hasUnlockedAirJump || best.hasUnlockedDoubleJump || best.hasUnlockedMegaJump);
        Assert.False(best.playerHasNewAbility);
    }

    [Fact]
    public void AchievementsUnlockTheirAbilitiesAndFlagOnlyANewOne()
    {
        SaveManager.ChooseActiveSave(1);
        SaveManager.Save(new SaveObject());

        MakeRecords().CompareBestRecords(new SaveObject(3, 10, 5f, 2f, 5f, 2f, 5000, 1, 60f, 0));

        SaveObject unlocked = SaveManager.Load();
        // Each figure here equals its threshold without passing it. Six abilities unlock, but not
        // MegaBoost, and the new-ability flag is set. Comparing the same run again unlocks nothing
        // new and clears the flag.
        Assert.True(unlocked.hasUnlockedWheelie && unlocked.hasUnlockedJump && unlocked.hasUnlockedDoubleJump && unlocked.hasUnlockedMegaJump);
        Assert.True(unlocked.hasUnlockedAirJump && unlocked.hasUnlockedAirtime);
        Assert.False(unlocked.hasUnlockedMegaBoost);
        Assert.True(unlocked.playerHasNewAbility);

        MakeRecords().CompareBestRecords(new SaveObject(3, 10, 5f, 2f, 5f, 2f, 5000, 1, 60f, 0));
        Assert.False(SaveManager.Load().playerHasNewAbility);
    }
}
