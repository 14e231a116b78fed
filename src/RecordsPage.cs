/*
 * Fills the records screen once at Start. All-time values come from the active save file and
 * last-run values come from the separate last-run file. Each stat is turned into text with its
 * default ToString and written to its serialized text field, so both columns show the files as
 * they stood when the scene loaded. No value is rounded or labelled here, so any unit or
 * formatting must come from the scene's text objects.
 */
using TMPro;
using UnityEngine;

public class RecordsPage : MonoBehaviour
{
    /// <summary>
    /// Loaded once, so changes saved while this page is open don't appear until the scene is
    /// reloaded.
    /// </summary>
    SaveObject saveObject;
    SaveObject saveObjectLastRun;

    [Header("All Time Records")]
    [SerializeField] TextMeshProUGUI totalFlips;
    [SerializeField] TextMeshProUGUI bestFlips;
    [SerializeField] TextMeshProUGUI totalWheelie;
    [SerializeField] TextMeshProUGUI bestWheelie;
    [SerializeField] TextMeshProUGUI totalAirtime;
    [SerializeField] TextMeshProUGUI bestAirtime;
    [SerializeField] TextMeshProUGUI bestScore;
    [SerializeField] TextMeshProUGUI coins;
    [SerializeField] TextMeshProUGUI redCoins;

    [Header("Last Run")]
    [SerializeField] TextMeshProUGUI totalFlipsLastRun;
    [SerializeField] TextMeshProUGUI bestFlipsLastRun;
    [SerializeField] TextMeshProUGUI totalWheelieLastRun;
    [SerializeField] TextMeshProUGUI bestWheelieLastRun;
    [SerializeField] TextMeshProUGUI totalAirtimeLastRun;
    [SerializeField] TextMeshProUGUI bestAirtimeLastRun;
    [SerializeField] TextMeshProUGUI bestScoreLastRun;
    [SerializeField] TextMeshProUGUI coinsLastRun;
    [SerializeField] TextMeshProUGUI redCoinsLastRun;

    void Start()
    {
        saveObject = SaveManager.Load();
        // LoadLastRun returns a new SaveObject when its file is missing, so the last-run column
        // still fills, with that object's default values.
        saveObjectLastRun = SaveManager.LoadLastRun();
        PopulateTextFields();
    }

    void Update()
    {
        
    }

    private void PopulateTextFields()
    {
        //Populate All Time
        totalFlips.text = saveObject.totalFlips.ToString();
        bestFlips.text = saveObject.bestConsecutiveFlips.ToString();
        bestWheelie.text = saveObject.bestWheelieTime.ToString();
        totalWheelie.text = saveObject.totalWheelieTime.ToString();
        bestAirtime.text = saveObject.bestlAirTime.ToString();
        totalAirtime.text = saveObject.totalAirTime.ToString();
        bestScore.text = saveObject.bestScore.ToString();
        coins.text = saveObject.totalCoins.ToString();
        redCoins.text = saveObject.totalRedCoins.ToString();

        //Populate last run
        totalFlipsLastRun.text = saveObjectLastRun.totalFlips.ToString();
        bestFlipsLastRun.text = saveObjectLastRun.bestConsecutiveFlips.ToString();
        bestWheelieLastRun.text = saveObjectLastRun.bestWheelieTime.ToString();
        totalWheelieLastRun.text = saveObjectLastRun.totalWheelieTime.ToString();
        bestAirtimeLastRun.text = saveObjectLastRun.bestlAirTime.ToString();
        totalAirtimeLastRun.text = saveObjectLastRun.totalAirTime.ToString();
        bestScoreLastRun.text = saveObjectLastRun.bestScore.ToString();
        coinsLastRun.text = saveObjectLastRun.totalCoins.ToString();
        redCoinsLastRun.text = saveObjectLastRun.totalRedCoins.ToString();
    }
}
