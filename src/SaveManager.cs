/*
 * Static store for three save slots. Slot names live in PlayerPrefs, and each slot's SaveObject is
 * stored as JSON in its own file under the persistent data path, with another file for the last
 * run. ChooseActiveSave sets the file that Save and Load use, so it must be called before either.
 * The chosen slot number and name live only in static fields, so they reset when the application
 * restarts.
 */
using System.IO;
using UnityEngine;

public static class SaveManager
{
    public static string directory = "/SaveData/";
    public static string fileName1 = "MyData1.txt";
    public static string fileName2 = "MyData2.txt";
    public static string fileName3 = "MyData3.txt";

    public static string fileNameTemp = "MyDataTemp.txt";
    /// <summary>
    /// Null until ChooseActiveSave picks slot 1, 2 or 3. Save and Load build their path from it.
    /// </summary>
    public static string fileName;
    
    /// <summary>
    /// 0 means no slot is chosen, and LevelLoader checks for it to send the player to save
    /// selection.
    /// </summary>
    private static int activeSaveFileNumber = 0;
    private static string activeSaveFileName = "";

    private const string SAVE_FILE_1 = "saveFile1";
    private const string SAVE_FILE_2 = "saveFile2";
    private const string SAVE_FILE_3 = "saveFile3";

    private const string NUMBER_OF_COINS = "Number Of Coins";
    public static void SetNumberOfCoins(int coins)
	{
        PlayerPrefs.SetInt(NUMBER_OF_COINS, coins);
	}

    public static int GetNumberOfCoins()
	{
        return PlayerPrefs.GetInt(NUMBER_OF_COINS);
	}

    public static int GetActiveSaveFileNumber()
    {
        return activeSaveFileNumber;
    }

    public static string GetActiveSaveFileName()
    {
        return activeSaveFileName;
    }

    public static void ChooseActiveSave(int saveSlot)
    {
        activeSaveFileNumber = saveSlot;
        // A slot number other than 1 to 3 still sets activeSaveFileNumber but leaves fileName and
        // the cached name unchanged.
        switch (saveSlot)
        {
            case 1:
                fileName = fileName1;
                // The name is cached here. ChangeSaveFileName doesn't update it, so a rename takes
                // effect only when the slot is chosen again.
                activeSaveFileName = GetSaveFileName(saveSlot);
                break;

            case 2:
                fileName = fileName2;
                activeSaveFileName = GetSaveFileName(saveSlot);
                break;

            case 3:
                fileName = fileName3;
                activeSaveFileName = GetSaveFileName(saveSlot);
                break;
        }
    }

    public static string GetSaveFileName(int saveSlot)
    {
        switch (saveSlot)
        {
            case 1:
                return PlayerPrefs.GetString(SAVE_FILE_1);

            case 2:
                return PlayerPrefs.GetString(SAVE_FILE_2);

            case 3:
                return PlayerPrefs.GetString(SAVE_FILE_3);

            default:
                // Any other slot number returns null.
                return null;
        }
    }

    public static void ChangeSaveFileName(string newName, int saveSlot)
    {
        switch (saveSlot)
        {
            case 1:
                PlayerPrefs.SetString(SAVE_FILE_1, newName);
                break;

            case 2:
                PlayerPrefs.SetString(SAVE_FILE_2, newName);
                break;

            case 3:
                PlayerPrefs.SetString(SAVE_FILE_3, newName);
                break;
        }
    }

    public static void Save(SaveObject so)
    {
        string dir = Application.persistentDataPath + directory;

        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        string save = JsonUtility.ToJson(so);
       
        
        // Overwrites the whole file. For example, with slot 2 active this writes
        // SaveData/MyData2.txt under the persistent data path.
        File.WriteAllText(dir + fileName, save);
    }

    public static void SaveLastRun(SaveObject so)
    {
        string dir = Application.persistentDataPath + directory;

        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        string save = JsonUtility.ToJson(so);


        File.WriteAllText(dir + fileNameTemp, save);
    }

    public static SaveObject Load() 
    {
        string fullPath = Application.persistentDataPath + directory + fileName;
        // Returned when the file is missing, so callers always receive an object.
        SaveObject so = new SaveObject();

        if (File.Exists(fullPath))
        {
            string loadedSO = File.ReadAllText(fullPath);

            so = JsonUtility.FromJson<SaveObject>(loadedSO);
        }
        else
        {
            Debug.Log("Save File Does Not Exists");
        }

        return so;
    }
    public static SaveObject LoadLastRun()
    {
        string fullPath = Application.persistentDataPath + directory + fileNameTemp;
        SaveObject so = new SaveObject();

        if (File.Exists(fullPath))
        {
            string loadedSO = File.ReadAllText(fullPath);

            so = JsonUtility.FromJson<SaveObject>(loadedSO);
        }
        else
        {
            Debug.Log("Save File Does Not Exists");
        }

        return so;
    }

    public static void DeleteSaveFile(int fileNumber)
    {
        // Switches the active slot as a side effect, so later Save and Load calls go to the
        // deleted slot.
        ChooseActiveSave(fileNumber);
        // Deleting means overwriting the slot's file with a new SaveObject, not removing the file.
        Save(new SaveObject());
    }

}
