/*
 * Pauses and resumes play by setting Time.timeScale, showing or hiding a pause canvas and pausing
 * or resuming the sliding sound, all from one toggle bound to an input callback. Restart and
 * main-menu requests set the time scale back to 1 and then pass the scene change to the scene's
 * LevelLoader.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{

    [SerializeField] Canvas pauseCanvas;
    /// <summary>
    /// CheckForPause reads this to pick a branch. PauseGame and ResumeGame keep it in step with the
    /// canvas.
    /// </summary>
    bool isGamePaused = false;

    [SerializeField] AudioSource audioSourceSlidingSound;
    LevelLoader levelLoader;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CheckForPause(InputAction.CallbackContext context)
    {   
        // Only the started phase toggles, so the performed and canceled callbacks of the same
        // press can't undo the toggle.
        if (context.started)
        {
            if(isGamePaused == false)
            {
                PauseGame();
            }
            else
            {
                ResumeGame();
            }
        }
    }

    public void ResumeGame()
    {
        Time.timeScale = 1f;
        pauseCanvas.gameObject.SetActive(false);
        isGamePaused = false;
        audioSourceSlidingSound.Play();
        
    }

    public void PauseGame()
    {   
        Time.timeScale = 0f;
        pauseCanvas.gameObject.SetActive(true);
        isGamePaused = true;
        audioSourceSlidingSound.Pause();
    }

    public void ResetLevel()
    {
        // Set before the load so the next scene doesn't begin frozen when this is called from the
        // pause menu at scale 0.
        Time.timeScale = 1f;
        levelLoader = FindObjectOfType<LevelLoader>();
        levelLoader.RestartScene();
    }

    public void LoadMainMenu()
    {
        Time.timeScale = 1f;
        levelLoader = FindObjectOfType<LevelLoader>();
        levelLoader.LoadMainMenu();
    }

    
}
