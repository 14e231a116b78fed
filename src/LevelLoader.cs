/*
 * Puts each scene change behind a public method that takes no arguments, loading scenes by name or
 * by build index relative to the active scene. On the splash scene it schedules the main menu
 * after a delay. The gameplay and achievements scenes need a chosen save slot, and they send the
 * player to save selection when none is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    [SerializeField] float secondsInSplashScene = 2f;
    void Start()
    {
        if(SceneManager.GetActiveScene().name == "Splash Scene")
        {
            // Invoke looks the method up by its name string, so renaming LoadMainMenu stops this
            // timer without a compile error.
            Invoke("LoadMainMenu", secondsInSplashScene);
        }
    }

    void Update()
    {
        
    }

    public void LoadLevel()
    {

        // Slot 0 is SaveManager's starting value and means no slot has been chosen yet.
        if(SaveManager.GetActiveSaveFileNumber() == 0)
        {
            LoadChooseSave();
            return;
        }
        SceneManager.LoadScene("Level 1");
    }

    public void RestartScene()
    {
        Scene activeScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(activeScene.buildIndex);
    }

    public void LoadOptionsScene()
    {
        SceneManager.LoadScene("Options");
    }

    public void LoadAchievementsScene()
    {
        if(SaveManager.GetActiveSaveFileNumber() == 0)
        {
            LoadChooseSave();
            return;
        }

        SceneManager.LoadScene("Achievements");
    }

    public void LoadChooseSave()
    {
        SceneManager.LoadScene("Choose Save File");
    }

    public void LoadRecordsScene()
    {
        SceneManager.LoadScene("Records");
    }

    public void LoadMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    public void LoadTutorial()
    {
        SceneManager.LoadScene("Tutorial Page 1");
    }

    public void LoadNextTutorialPage()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        // Works only if tutorial pages sit next to each other in build order. For example, a page
        // at index 5 loads index 6, and the previous-page method loads index 4.
        SceneManager.LoadScene(currentScene.buildIndex + 1); 
    }

    public void LoadPreviousTutorialPage()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.buildIndex - 1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
