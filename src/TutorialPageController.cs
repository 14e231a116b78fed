/*
 * Turns on a tutorial tile for each ability the saved record has unlocked, plus a level 2 tile
 * when skippedFinish is set. On start it loads the record, shows the tiles, then clears
 * playerHasNewAbility and saves at once, so the flag is reset after the page has been shown.
 */
using UnityEngine;

public class TutorialPageController : MonoBehaviour
{
    [SerializeField] GameObject wheelieTile;
    [SerializeField] GameObject jumpTile;
    [SerializeField] GameObject airtimeTile;
    [SerializeField] GameObject airJumpTile;
    [SerializeField] GameObject doubleJumpTile;
    [SerializeField] GameObject megaJumpTile;
    [SerializeField] GameObject megaBoostTile;
    [SerializeField] GameObject level2Tile;
    // Start is called before the first frame update

    SaveObject so;
    void Start()
    {
        so = SaveManager.Load();
        ShowTutorialTiles();
        so.playerHasNewAbility = false;
        SaveManager.Save(so);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void ShowTutorialTiles()
    {
        if(so.hasUnlockedWheelie) { LightTutorialTile(wheelieTile); }
        if(so.hasUnlockedAirJump) { LightTutorialTile(airJumpTile); }
        if(so.hasUnlockedDoubleJump) { LightTutorialTile(doubleJumpTile); }
        if(so.hasUnlockedAirtime) { LightTutorialTile(airtimeTile); }
        if(so.hasUnlockedJump) { LightTutorialTile(jumpTile); }
        if(so.hasUnlockedMegaBoost) { LightTutorialTile(megaBoostTile); }
        if(so.hasUnlockedMegaJump) { LightTutorialTile(megaJumpTile); }
        if(so.skippedFinish) { LightTutorialTile(level2Tile);}
    }

    /// <summary>
    /// Tiles left unassigned in the Inspector are skipped instead of throwing.
    /// </summary>
    void LightTutorialTile(GameObject tile)
    {
        if(tile)
        {
            tile.SetActive(true);
        }
    }
}
