/*
 * Runs the save-slot screen, where buttons pass slot numbers 1 to 3 to choose, rename or delete a
 * slot through SaveManager. Choosing a slot whose name still equals newFileName opens the name
 * input instead of loading. Otherwise the player goes to the tutorial, once, if the save asks for
 * it, or to the main menu.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveFileButtons : MonoBehaviour
{
    [SerializeField] InputSaveFileNameController input;

	/// <summary>
	/// Holds the slot from the moment a dialog opens until the player confirms it, because the
	/// confirming callbacks receive no slot number.
	/// </summary>
	int currentButtonToRename, currentButtonToDelete;

	[SerializeField] TextMeshProUGUI savefile1, savefile2, savefile3;
    [SerializeField] Canvas areYouSureCanvas;

    LevelLoader levelLoader;
    SaveObject so;

    [SerializeField] string newFileName = "New Save";

    void Start()
    {
        PopulateTextFields();
        levelLoader = FindObjectOfType<LevelLoader>();
    }

    void Update()	
    {
    }

    public void ChooseSave(int buttonID)
    {
        //Choose the slot to load
        SaveManager.ChooseActiveSave(buttonID);

        //If it is a new save, ask for a name
        if(SaveManager.GetActiveSaveFileName() == newFileName)
        {   
            OpenTextField(buttonID);
            return;
        }

        //Open Tutorial or Main Menu
        so = SaveManager.Load();
        // The flag is cleared and saved before the load, so only the first entry shows the
        // tutorial.
        if(so.loadTutorialNextScene == true)
        {
            so.loadTutorialNextScene = false;
            SaveManager.Save(so);
            levelLoader.LoadTutorial();
        }
        else
        {
            levelLoader.LoadMainMenu();
        }
    }

    private void PopulateTextFields()
    {
		savefile1.text = SaveManager.GetSaveFileName(1);
		savefile2.text = SaveManager.GetSaveFileName(2);
		savefile3.text = SaveManager.GetSaveFileName(3);
    }

    public void RenameSaveFile(string newName)
    {
        SaveManager.ChangeSaveFileName(newName, currentButtonToRename);
        PopulateTextFields();
    }

    public void OpenTextField(int buttonID)
    {
        currentButtonToRename = buttonID;
        input.gameObject.SetActive(true);
    }

    public void ActivateAreYouSureCanvas(int buttonID)
    {
        areYouSureCanvas.gameObject.SetActive(true);
        currentButtonToDelete = buttonID;
    }

    public void DontDeleteSave()
    {
        areYouSureCanvas.gameObject.SetActive(false);
    }

    public void DeleteSave()
    {
        SaveManager.DeleteSaveFile(currentButtonToDelete);
        // Reuses the rename path so the wiped slot is named newFileName again, which ChooseSave
        // treats as a new save.
        currentButtonToRename = currentButtonToDelete;
        RenameSaveFile(newFileName);
        areYouSureCanvas.gameObject.SetActive(false);
    }
}
