/*
 * Tracks how long the vehicle has all wheels off the ground. When airtime is unlocked in the save,
 * landing reports that time to the score and trick text. Wheel sensors call LiftedAWheel and
 * LandedAWheel, and a second lift marks the vehicle airborne, which notifies the player controller
 * and zooms the camera out. Update adds time only while airborne, and landing zooms back in,
 * resets the counter and notifies the player controller.
 */
using TMPro;
using UnityEngine;

public class AirTimeController : MonoBehaviour
{
    [SerializeField] private bool hasUnlockedAirtime;

    [SerializeField] private float airTimeVolume = .5f;
    [SerializeField] AudioClip airTimeFinishSound;

    [SerializeField] private float minAirTimeToPlaySound = .5f;

    private AudioSource audioSource;
    private bool oneWheelUp;
    private bool allWheelsUp;
    private float airtime;
    private ScoreText scoreText;
    private TrickText trickText;
    private PlayerController playerController;
    private CameraController cameraController;
    private SaveObject so;

    private void Awake()
    {
        so = SaveManager.Load();
        // Loading in Awake lets the saved unlock flag replace the Inspector value before any
        // landing is scored.
        hasUnlockedAirtime = so.hasUnlockedAirtime;
    }

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        scoreText = FindObjectOfType<ScoreText>();
        trickText = FindObjectOfType<TrickText>();
        playerController = FindObjectOfType<PlayerController>();
        cameraController = FindObjectOfType<CameraController>();
    }

    void Update()
    {
        if (allWheelsUp)
        {
            airtime += Time.deltaTime;
        }
    }

    public bool IsTouchingGround()
    {
        return !allWheelsUp;
    }

    public void LiftedAWheel()
    {
        // Two lifts with no landing between them count as airborne: the first lift sets
        // oneWheelUp, and the second sets allWheelsUp.
        if (oneWheelUp)
        {
            allWheelsUp = true;
            playerController.PlayerIsInAir();
            cameraController.ZoomOutCamera();
        }
        else
        {
            oneWheelUp = true;
        }
    }

    public void LandedAWheel()
    {
        cameraController.ZoomInCamera();
        // oneWheelUp is cleared only when landing from a one-wheel lift. After full airtime it
        // stays set, so one later lift counts as airborne again.
        if (!allWheelsUp)
        {
            oneWheelUp = false;
        }

        allWheelsUp = false;
        if (hasUnlockedAirtime)
        {
            if (airtime >= minAirTimeToPlaySound)
            {
                // The score gets the raw time only at or above minAirTimeToPlaySound, but the
                // trick text always gets whole seconds, so 1.8 s shows as 1.
                scoreText.AddAirTime(airtime);
            }
            trickText.UpdateTrickTextWithAirTime((int)airtime);
        }
        airtime = 0f;
        
        playerController.TouchedGround();
    }
}
