/*
 * Lights achievement tiles by recolouring each one and showing its second child. The checks come
 * from a Records object found in the scene and from a flag in the save. On start it looks up
 * Records, runs every record check, then checks the saved click flag. ClickMe can also light the
 * click tile at runtime and saves that flag. Nothing here dims a tile once it is lit.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AchievementsPageContoller : MonoBehaviour
{
    [Header("Tiles")]
    [SerializeField] private GameObject flipsTile;
    [SerializeField] private GameObject wheelieTile;
    [SerializeField] private GameObject collectCoinTile;
    [SerializeField] private GameObject airtimeTile;
    [SerializeField] private GameObject highScoreTile;
    [SerializeField] private GameObject skipFinishTile;
    [SerializeField] private GameObject clickMeTile;
    [SerializeField] private GameObject collectRedCoinTile;
    [SerializeField] private GameObject dieThreeTile;

    [SerializeField] private Color32 achievementActivatedColor;

    SaveObject so;

    Records records;
    // Start is called before the first frame update
    void Start()
    {
        // CheckAll uses records directly, so a Records object must be present in the scene when
        // Start runs.
        records = FindObjectOfType<Records>();

        CheckAll();
        CheckClickedme();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void LightAchievement(GameObject achievement)
    {
        achievement.GetComponent<Image>().color = achievementActivatedColor;
        // Child index 1 is taken as the unlocked marker, so each tile needs at least two children
        // or this line throws.
        achievement.transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Each check is independent, so any number of tiles can light in one pass, and calling it
    /// again just re-applies the same colour. The click tile is handled separately because its
    /// state lives in the save rather than in Records.
    /// </summary>
    public void CheckAll()
    {
        if (records.CheckFlipsAchievement())
        {
            LightAchievement(flipsTile);
        }
        if (records.CheckAirTimeAchievement())
        {
            LightAchievement(airtimeTile);
        }
        if(records.CheckScoreAchievement())
        {
            LightAchievement(highScoreTile);
        }
        if(records.CheckWheelieAchievement())
        {
            LightAchievement(wheelieTile);
        }
        if(records.CheckCollectedCoin())
        {
            LightAchievement(collectCoinTile);
        }
        if(records.CheckCollectedRedCoins())
        {
            LightAchievement(collectRedCoinTile);
        }
        if(records.CheckIfSkippedFinish())
        {
            LightAchievement(skipFinishTile);
        }
        if(records.CheckIfDiedThree())
        {
            LightAchievement(dieThreeTile);
        }
    }

    void CheckClickedme()
    {
        so = SaveManager.Load();
        // The tile is tested with Unity's object truthiness, so an unassigned tile is skipped
        // instead of throwing.
        if (so.clickedMe && clickMeTile)
        {
            LightAchievement(clickMeTile);
        }
    }

    public void ClickMe()
    {
        if (clickMeTile)
        {
            LightAchievement(clickMeTile);
        }
        // Reloads the save right before writing, so the flag is merged into the current saved data
        // rather than into the copy loaded at start.
        so = SaveManager.Load();
        so.clickedMe = true;
        SaveManager.Save(so);
    }
}
