/*
 * Holds one save record: run or best stats for flips, wheelie and air time, score, finish time,
 * coins, and flags for places reached and abilities unlocked. It is marked Serializable so the
 * save system can write and read its public fields. The default constructor gives a fresh record,
 * the ten-argument one packs the stats of a single run, and the copy constructor carries every
 * field of an older record across.
 */
using System;
using UnityEngine;

[Serializable]
public class SaveObject
{
    #region Variables
    public int bestConsecutiveFlips;
    public int totalFlips;
    public float totalWheelieTime;
    public float bestWheelieTime;
    public float totalAirTime;
    public float bestlAirTime;
    public int bestScore;
    public float shortestTime;
    public int totalCoins;
    public int totalRedCoins;
    public bool skippedFinish;
    public bool diedThree;
    public bool clickedMe;
    public bool hasUnlockedJump;
    public bool hasUnlockedAirJump;
    public bool hasUnlockedDoubleJump;
    public bool hasUnlockedMegaBoost;
    public bool hasUnlockedMegaJump;
    public bool hasUnlockedWheelie;
    public bool hasUnlockedAirtime;
    public bool loadTutorialNextScene;
    public bool playerHasNewAbility;
    #endregion
    public SaveObject()
    {
        bestConsecutiveFlips = 0;
        totalWheelieTime = 0;
        totalAirTime = 0;
        // Starts at the same large value ScoreText keeps as the finish time of a run that ended in
        // death, rather than at zero.
        shortestTime = 1000000f;
        // Every other field keeps its default of zero or false.
        loadTutorialNextScene = true;
    }
    /// <summary>
    /// Stores only run stats; every flag stays false here, including loadTutorialNextScene, which
    /// the default constructor sets to true.
    /// </summary>
    public SaveObject(int bestConsecutiveFlips, int totalFlips, float totalWheelieTime, float bestWheelieTime, float totalAirTime, float bestlAirTime, int bestScore, int totalCoins, float shortestTime, int totalRedCoins)
    {
        this.bestConsecutiveFlips = bestConsecutiveFlips;
        this.totalFlips = totalFlips;
        this.totalWheelieTime = totalWheelieTime;
        this.bestWheelieTime = bestWheelieTime;
        this.totalAirTime = totalAirTime;
        this.bestlAirTime = bestlAirTime;
        this.bestScore = bestScore;
        this.totalCoins = totalCoins;
        this.shortestTime = shortestTime;
        this.totalRedCoins = totalRedCoins;
    }
    /// <summary>
    /// Copies every field, flags included, so a changed copy keeps all earlier unlocks.
    /// </summary>
    public SaveObject(SaveObject oldSO)
    {
        this.bestConsecutiveFlips = oldSO.bestConsecutiveFlips;
        this.totalFlips = oldSO.totalFlips;
        this.totalWheelieTime = oldSO.totalWheelieTime;
        this.bestWheelieTime = oldSO.bestWheelieTime;
        this.totalAirTime = oldSO.totalAirTime;
        this.bestlAirTime = oldSO.bestlAirTime;
        this.bestScore = oldSO.bestScore;
        this.shortestTime = oldSO.shortestTime;
        this.totalCoins = oldSO.totalCoins;
        this.totalRedCoins = oldSO.totalRedCoins;
        this.skippedFinish = oldSO.skippedFinish;
        this.diedThree = oldSO.diedThree;
        this.clickedMe = oldSO.clickedMe;
        this.hasUnlockedJump = oldSO.hasUnlockedJump;
        this.hasUnlockedAirJump = oldSO.hasUnlockedAirJump;
        this.hasUnlockedDoubleJump = oldSO.hasUnlockedDoubleJump;
        this.hasUnlockedMegaBoost = oldSO.hasUnlockedMegaBoost;
        this.hasUnlockedMegaJump = oldSO.hasUnlockedMegaJump;
        this.hasUnlockedWheelie = oldSO.hasUnlockedWheelie;
        this.hasUnlockedAirtime = oldSO.hasUnlockedAirtime;
        this.loadTutorialNextScene = oldSO.loadTutorialNextScene;
        this.playerHasNewAbility = oldSO.playerHasNewAbility;
    }
    /// <summary>
    /// Reports only the best consecutive flips and the wheelie and air time totals.
    /// </summary>
    public override string ToString()
    {
        return string.Format("flips: {0}, wheelie: {1}, air time: {2}", bestConsecutiveFlips, totalWheelieTime, totalAirTime);
    }
}
