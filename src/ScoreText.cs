/*
 * Keeps the run's score and trick statistics and shows the score in a TextMeshPro text on the same
 * object. Trick sources call the Add methods as each trick ends; each adds points, updates totals
 * and bests, and refreshes the shown number. At the end of a run SavePlayerData reads the Timer
 * unless the player died, rounds the times, packs everything into a SaveObject, stores it as the
 * last run and hands it to Records.
 */
using UnityEngine;
using TMPro;

public class ScoreText : MonoBehaviour
{
    #region Editor variables
    [Header("Flips")]
    [SerializeField] int flipScore;
    [SerializeField] int fakeFlipScore;
    [SerializeField] int bonusForConsecutiveFlips = 50;
    [Header("Wheelie")]
    [SerializeField] int wheelieScore;
    [SerializeField] int bonusForWheelie = 50;
    [SerializeField] float minTimeToGetWheeliePoints = 0.7f;
    [Header("Air Time")]
    [SerializeField] int airTimeScore = 50;
    [SerializeField] int bonusForAirTime = 50;
    [SerializeField] float minTimeToGetAirTimePoints = 0.7f; // time above this counts for additional score
    [Header("Coins")]
    [SerializeField] int coinScore = 500;
    [SerializeField] int redCoinScore = 1000;
    #endregion

    // Cached references
    TextMeshProUGUI scoreText;
    int score;

    Timer timer;
    /// <summary>
    /// Left at this large value when the player died, so such a run is saved with it instead of a
    /// real time.
    /// </summary>
    float timeToFinish = 1000000f;

    bool died = false;

    int flipCounter;
    int fakeFlipCounter;

    int totalFlipsCounter = 0;
    int totalFakeFlipsCounter = 0;
    int bestConsecutiveFlipsCounter = 0;
    float bestWheelieTime = 0;
    float totalWheelieTime = 0;
    float bestAirTime = 0;
    float totalAirTime = 0;
    int totalCoins = 0;
    int totalRedCoins = 0;

    Records records;

    // Start is called before the first frame update
    void Start()
    {
        scoreText = GetComponent<TextMeshProUGUI>();
        UpdateScore();
        records = FindObjectOfType<Records>();
        timer = FindObjectOfType<Timer>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetPlayerDied()
    {
        died = true;
    }

    /// <summary>
    /// Needs Start to have run first, since the timer and records are found there.
    /// </summary>
    public void SavePlayerData()
    {
        if(died == false)
        {
            timeToFinish = timer.GetTotalTime();
        }
        RoundNumbers();
        SaveObject so = new SaveObject(bestConsecutiveFlipsCounter, totalFlipsCounter, totalWheelieTime, bestWheelieTime, totalAirTime, bestAirTime, score, totalCoins, timeToFinish, totalRedCoins);
        SaveManager.SaveLastRun(so);
        records.CompareBestRecords(so);
    }

    /// <summary>
    /// Rounds to two decimals, e.g. 3.14159 s gives Round(314.159) / 100 = 3.14.
    /// </summary>
    void RoundNumbers()
    {
        totalWheelieTime = Mathf.Round(totalWheelieTime * 100) / 100;
        bestWheelieTime = Mathf.Round(bestWheelieTime * 100) / 100;
        totalAirTime = Mathf.Round(totalAirTime * 100) / 100;
        bestAirTime = Mathf.Round(bestAirTime * 100) / 100;
    }


    public void AddCoin()
    {
        totalCoins++;
        score += coinScore;
        UpdateScore();
    }

    public void AddRedCoin()
    {
        totalRedCoins++;
        score += redCoinScore;
        UpdateScore();
    }

    public void AddFinishLineScore(int scoreToAdd)
    {
        score += scoreToAdd;
        UpdateScore();
    }

    /// <summary>
    /// Pays one step for each whole minTimeToGetAirTimePoints, each step worth bonusForAirTime more
    /// than the last. With the defaults, 2.0 s pays 50, then 100 at 1.3 s left, and the last 0.6 s
    /// pays nothing: 150 in all. Times under the threshold still count toward the totals.
    /// </summary>
    public void AddAirTime(float airTime)
    {
        bestAirTime = Mathf.Max(bestAirTime, airTime);
        totalAirTime += airTime;
        for(int i = 0; airTime >= minTimeToGetAirTimePoints; i++)
        {
            score += airTimeScore + i * bonusForAirTime;
            airTime -= minTimeToGetAirTimePoints;
        }
        UpdateScore();
    }

    /// <summary>
    /// A single flip only updates the best; three in a row adds 3 * 50 = 150 with the default
    /// bonus.
    /// </summary>
    public void AddConsecutiveFlips(int consecutive)
    {
        bestConsecutiveFlipsCounter = Mathf.Max(bestConsecutiveFlipsCounter, consecutive);
        if(consecutive > 1)
        {
            score += consecutive * bonusForConsecutiveFlips;
        }
        UpdateScore();
    }

    /// <summary>
    /// Same stepped payout as AddAirTime; with wheelieScore set to 100 and the defaults, 1.5 s pays
    /// 100 then 150, and the remaining 0.1 s pays nothing.
    /// </summary>
    public void AddWheelie(float secondsOfWheelie)
    {
        bestWheelieTime = Mathf.Max(bestWheelieTime, secondsOfWheelie);
        totalWheelieTime += secondsOfWheelie;
        for (int i = 0; secondsOfWheelie >= minTimeToGetWheeliePoints; i++)
        {
            score += wheelieScore + i * bonusForWheelie;
            secondsOfWheelie -= minTimeToGetWheeliePoints;
        }
        UpdateScore();
    }

    /// <summary>
    /// Scores each flip at once; the bonus for a chain comes separately through
    /// AddConsecutiveFlips.
    /// </summary>
    public void AddFlip()
    {
        flipCounter++;
        score += flipScore;
        UpdateScore();
        totalFlipsCounter++;
    }

    public void AddFakeFlip()
    {
        fakeFlipCounter++;
        score += fakeFlipScore;
        UpdateScore();
        totalFakeFlipsCounter++;
    }

    public void UpdateScore()
    {
        scoreText.SetText(score.ToString());
    }
}
