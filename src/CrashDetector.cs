/*
 * Treats any trigger contact with an object tagged Ground as a crash while canDie is set, and
 * plays the crash sound. The first crash disables controls, starts the death animation and effect,
 * saves score data and schedules the records scene. Input callbacks switch canDie off and on.
 * Every crash is counted, and from the third one on a diedThree flag is saved.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class CrashDetector : MonoBehaviour
{
    [SerializeField] private float secondsAfterLose;
    [SerializeField] private ParticleSystem crashhEffect;
    [SerializeField] AudioClip crashSound;

    ScoreText scoreText;
    LevelLoader levelLoader;
    SaveObject so;
    PlayerController playerController;
    PlayerDeath playerDeath;

    bool canDie = true;
    int deathcounter;

    // Start is called before the first frame update
    void Start()
    {
        scoreText = FindObjectOfType<ScoreText>();
        levelLoader = FindObjectOfType<LevelLoader>();
        playerController = FindObjectOfType<PlayerController>();
        playerDeath = FindObjectOfType<PlayerDeath>();
    }

    public void DieThreeAchievement()
    {
        so = SaveManager.Load();
        so.diedThree = true;
        SaveManager.Save(so);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ground" && canDie)
        {
            GetComponent<AudioSource>().PlayOneShot(crashSound);
            // Only the first crash kills the player, and later contacts still play the sound and
            // raise the count. On the third contact deathcounter becomes 3 and the flag is saved,
            // and it is saved again on every later contact.
            if(deathcounter == 0)
                KillPlayer();
            deathcounter++;
            if (deathcounter >= 3)
                DieThreeAchievement();
        }
    }

    void KillPlayer() 
    {
        playerController.DisableControls();
        playerDeath.StartDeathAnimation();
        crashhEffect.Play();
        scoreText.SetPlayerDied();
        scoreText.SavePlayerData();
        // Invoke finds the method by its name string, so renaming LoadRecordsScene stops the scene
        // change without any compile error.
        Invoke("LoadRecordsScene", secondsAfterLose);
    }

    public void CheatDeath(InputAction.CallbackContext context)
    {
        // Only the started phase acts, so one press changes the flag once, not once each for
        // started, performed and canceled.
        if(context.started)
        {
            canDie = false;
        }
    }

    public void UnCheatDeath(InputAction.CallbackContext context)
    {
        if (context.started)
        {
            canDie = true;
        }
    }

    void LoadRecordsScene()
    {
        levelLoader.LoadRecordsScene();
    }
}
