/*
 * The name field that SaveFileButtons opens for a slot named "New Save". Submitting the field hands
 * the typed name to SaveFileButtons.RenameSaveFile and closes the field.
 */
using UnityEngine;

public class InputSaveFileNameController : MonoBehaviour
{
    SaveFileButtons saveFileButtons;

    void Start()
    {
        saveFileButtons = FindObjectOfType<SaveFileButtons>();
    }

    public void SubmitName(string newName)
    {
        saveFileButtons.RenameSaveFile(newName);
        gameObject.SetActive(false);
    }
}
