/*
 * Merges a finished run into the active save and unlocks abilities when thresholds are met.
 * CompareBestRecords keeps the larger of each stat (the smaller for shortestTime), saves, and then
 * runs the achievement checks. Each check reloads the save from disk, sets its unlock flag when
 * its threshold is met and writes the save back, so later checks see earlier unlocks. A final load
 * and save records whether any check unlocked an ability the player didn't already have.
 */
using UnityEngine;

public class Records : MonoBehaviour
{   
    [Header("Requirements")]
    [SerializeField] int numberOfFlipsForAchievement;
    [SerializeField] float wheelieTimeForAchievement;
    [SerializeField] float airTimeForAchievement;
    [SerializeField] int scoreForAchievement;
    [SerializeField] int numberOfRedCoinsForAchievement;

    /// <summary>
    /// Set by the first new unlock and never set back to false in this class, so it stays true for
    /// any later call on the same instance.
    /// </summary>
    bool playerHasNewAbility = false;
    SaveObject soForAchievements;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void CompareBestRecords(SaveObject lastRun)
    {
        SaveObject oldSO = SaveManager.Load();
        // Fields not assigned below keep whatever this constructor builds from oldSO, including
        // the unlock flags.
        SaveObject newSO = new SaveObject(oldSO);
        newSO.bestConsecutiveFlips = Mathf.Max(oldSO.bestConsecutiveFlips, lastRun.bestConsecutiveFlips);
        // Totals take the maximum rather than the sum. For example, a stored total of 40 and a run
        // total of 12 keeps 40.
        newSO.totalFlips = Mathf.Max(oldSO.totalFlips, lastRun.totalFlips);
        newSO.totalWheelieTime = Mathf.Max(oldSO.totalWheelieTime, lastRun.totalWheelieTime);
        newSO.bestWheelieTime = Mathf.Max(oldSO.bestWheelieTime, lastRun.bestWheelieTime);
        newSO.totalAirTime = Mathf.Max(oldSO.totalAirTime, lastRun.totalAirTime);
        newSO.bestlAirTime = Mathf.Max(oldSO.bestlAirTime, lastRun.bestlAirTime);
        newSO.bestScore = Mathf.Max(oldSO.bestScore, lastRun.bestScore);
        newSO.totalCoins = Mathf.Max(oldSO.totalCoins, lastRun.totalCoins);
        newSO.totalRedCoins = Mathf.Max(oldSO.totalRedCoins, lastRun.totalRedCoins);
        // Min keeps the faster time. For example, a stored 95 and a run of 80 stores 80.
        newSO.shortestTime = Mathf.Min(oldSO.shortestTime, lastRun.shortestTime);
        // Cleared so that choosing this slot later goes to the main menu instead of the tutorial
        // (see SaveFileButtons.ChooseSave).
        newSO.loadTutorialNextScene = false;
        SaveManager.Save(newSO);
        
        // Must come after Save, because each check reads the merged values back from disk.
        CheckAllAchievements();

        // Reloaded because the checks saved their own unlocks, and saving newSO again would erase
        // them.
        SaveObject tempSO = SaveManager.Load();
        tempSO.playerHasNewAbility = playerHasNewAbility;
        SaveManager.Save(tempSO);
    }

    public void CheckAllAchievements()
    {
        CheckFlipsAchievement();
        CheckWheelieAchievement();
        CheckAirTimeAchievement();
        CheckScoreAchievement();
        CheckCollectedCoin();
        CheckCollectedRedCoins();
    }

    private void CheckForPlayerHasNewAbility(bool hasUnlockedAlready)
    {
        // The caller passes the flag's value from before it sets the flag to true, which is how a
        // new unlock is detected. Only the first new unlock changes the field.
        if(hasUnlockedAlready == false && playerHasNewAbility == false)
        {
            playerHasNewAbility = true;
        }
    }

    public bool CheckFlipsAchievement()
    {
        soForAchievements = SaveManager.Load();
        if (soForAchievements.totalFlips >= numberOfFlipsForAchievement)
        {
            CheckForPlayerHasNewAbility(soForAchievements.hasUnlockedWheelie);
            soForAchievements.hasUnlockedWheelie = true;
            SaveManager.Save(soForAchievements);
            return true;
        }


        return false;
    }

    public bool CheckWheelieAchievement()
    {
        soForAchievements = SaveManager.Load();
        if (soForAchievements.totalWheelieTime >= wheelieTimeForAchievement)
        {
            CheckForPlayerHasNewAbility(soForAchievements.hasUnlockedJump);
            soForAchievements.hasUnlockedJump = true;
            SaveManager.Save(soForAchievements);
            return true;
        }
        return false;
    }

    public bool CheckCollectedCoin()
    {
        soForAchievements = SaveManager.Load();
        // Any coin at all unlocks the air jump and the airtime flag together.
        if(soForAchievements.totalCoins > 0)
        {
            CheckForPlayerHasNewAbility(soForAchievements.hasUnlockedAirJump);
            soForAchievements.hasUnlockedAirJump = true;
            soForAchievements.hasUnlockedAirtime = true;
            SaveManager.Save(soForAchievements);
            return true;
        }

        return false;
    }

    public bool CheckAirTimeAchievement()
    {
        soForAchievements = SaveManager.Load();
        if (soForAchievements.totalAirTime >= airTimeForAchievement)
        {
            CheckForPlayerHasNewAbility(soForAchievements.hasUnlockedDoubleJump);
            soForAchievements.hasUnlockedDoubleJump = true;
            SaveManager.Save(soForAchievements);
            return true;
        }
        return false;
    }

    public bool CheckIfSkippedFinish()
    {
        soForAchievements = SaveManager.Load();
        if (soForAchievements.skippedFinish)
        {
            CheckForPlayerHasNewAbility(soForAchievements.hasUnlockedMegaBoost);
            soForAchievements.hasUnlockedMegaBoost = true;
            SaveManager.Save(soForAchievements);
            return true;
        }
        return false;
    }

    public bool CheckCollectedRedCoins()
    {
        soForAchievements = SaveManager.Load();
        // Writes the loaded data back unchanged. It unlocks nothing, so it never sets
        // playerHasNewAbility.
        if(soForAchievements.totalRedCoins >= numberOfRedCoinsForAchievement)
        {
            SaveManager.Save(soForAchievements);
            return true;
        }

        return false;
    }

    public bool CheckScoreAchievement()
    {
        soForAchievements = SaveManager.Load();
        if (soForAchievements.bestScore >= scoreForAchievement)
        {
            CheckForPlayerHasNewAbility(soForAchievements.hasUnlockedMegaJump);
            soForAchievements.hasUnlockedMegaJump = true;
            SaveManager.Save(soForAchievements);
            return true;
        }
        return false;
    }

    public bool CheckIfDiedThree()
    {
        soForAchievements = SaveManager.Load();
        if (soForAchievements.diedThree)
        {
            return true;
        }
        return false;
    }
}
