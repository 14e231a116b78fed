/*
 * Times how long one wheel is off the ground and turns each finished wheelie into score, a sound
 * and a caption. WheelieDetector toggles the state on every trigger change; while it is on, Update
 * adds frame time, and the toggle back off ends the wheelie. Whether wheelies count at all comes
 * from the saved record in Awake.
 */
using UnityEngine;

public class WheelieController : MonoBehaviour
{
    [SerializeField] float wheelieFinishSoundVolume = 0.5f;
    [SerializeField] AudioClip wheelieFinishSound;
    [SerializeField] float minSecondsForWheelieFinishSound = 0.5f;

    bool oneWheelInAir = false;
    float secondsOfWheelie = 0;

    ScoreText scoreText;
    TrickText trickText;

    [SerializeField] bool hasUnlockedWheelie = false;
    SaveObject so;

    AudioSource audioSource;

    private void Awake()
    {
        so = SaveManager.Load();
        // Overwrites the Inspector value with the saved unlock before Start runs.
        hasUnlockedWheelie = so.hasUnlockedWheelie;
    }


    // Start is called before the first frame update
    void Start()
    {
        secondsOfWheelie = 0;
        scoreText = FindObjectOfType<ScoreText>();
        trickText = FindObjectOfType<TrickText>();

        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(oneWheelInAir == true)
        {
            secondsOfWheelie += Time.deltaTime;
        }
    }

    /// <summary>
    /// A plain toggle, so the state is right only while enter and exit calls alternate.
    /// </summary>
    public void WheelieDetectorChangeState()
    {
        oneWheelInAir = !oneWheelInAir;
        if(oneWheelInAir == false)
        {
            EndWheelie();
        }
    }

    /// <summary>
    /// Sound and score need more than minSecondsForWheelieFinishSound, but a caption is always
    /// offered. E.g. 1.8 s plays the sound, adds the wheelie and passes 1 to TrickText.
    /// </summary>
    void EndWheelie()
    {
        if(hasUnlockedWheelie)
        {
            if (secondsOfWheelie > minSecondsForWheelieFinishSound)
            {
                audioSource.PlayOneShot(wheelieFinishSound, wheelieFinishSoundVolume);
                scoreText.AddWheelie(secondsOfWheelie);
            }
            trickText.UpdateTrickTextWithWheelieTime((int)secondsOfWheelie);
        }
        
        // Reset even when wheelies are locked, so the next one starts from zero.
        secondsOfWheelie = 0;
    }
}
