/*
 * Shows a short caption for the latest trick in a TextMeshPro text and clears it after
 * secondsForTextToShow. Each public method picks a caption by trick size and calls
 * UpdateTrickText, which also restarts the countdown. Update counts down every frame and empties
 * the text when the countdown reaches zero, so a newer trick replaces the caption and gets the
 * full time again.
 */
using UnityEngine;
using TMPro;

public class TrickText : MonoBehaviour
{
    [SerializeField] float secondsForTextToShow = 2f;

    TextMeshProUGUI trickText;
    Animator trickTextAnimator;
    float secondsForTextToShowCounter;

    const string CONSECUTIVE_FLIPS2_TEXT = "Double Flip";
    const string CONSECUTIVE_FLIPS3_TEXT = "Triple Flip!";
    const string CONSECUTIVE_FLIPS4_TEXT = "Quadruple Flip!!";
    const string CONSECUTIVE_FLIPS5_TEXT = "INFINITY FLIP";
    const string FAKE_FLIPS_TEXT = "Fake Flip!";

    const string AIR_TIME_SMALL = "Second Air Time";
    const string AIR_TIME = "Seconds Air Time";
    const string AIR_TIME_LARGE = "SECONDS AIR TIME!";

    [Header("Time For Bigger Air Time Headlines")]
    [SerializeField] int secForAirTimeSize3;
    [SerializeField] int secForAirTimeSize4;
    int secForAirTimeSize1 = 1;
    int secForAirTimeSize2 = 2;

    const string WHEELIE_TIME_SMALL = "Second Wheelie";
    const string WHEELIE_TIME = "Seconds Wheelie";
    const string WHEELIE_TIME_LARGE = "SECONDS WHEELIE!";

    [Header("Time For Bigger Wheelie Headlines")]
    [SerializeField] int secForWheelieSize3;
    [SerializeField] int secForWheelieSize4;
    int secForWheelieSize1 = 1;
    int secForWheelieSize2 = 2;

    // Start is called before the first frame update
    void Start()
    {
        trickText = GetComponent<TextMeshProUGUI>();
        ResetText();
        trickTextAnimator = GetComponent<Animator>();
        secondsForTextToShowCounter = secondsForTextToShow;
    }

    // Update is called once per frame
    void Update()
    {
        CheckToResetTrickText();
    }

    public void UpdateTrickTextWithFakeFlip()
    {
        UpdateTrickText(FAKE_FLIPS_TEXT);
    }

    void UpdateTrickText(string text)
    {
        secondsForTextToShowCounter = secondsForTextToShow;
        trickText.text = text;
    }

    /// <summary>
    /// Puts the whole seconds first, e.g. 3 and AIR_TIME give "3 Seconds Air Time".
    /// </summary>
    void UpdateTrickText(string text, int seconds)
    {
        secondsForTextToShowCounter = secondsForTextToShow;
        trickText.text = seconds.ToString() + " " + text;
    }

    /// <summary>
    /// When nothing is shown, the counter keeps falling below zero, so the text is emptied again
    /// every frame until the next trick.
    /// </summary>
    void CheckToResetTrickText()
    {
        secondsForTextToShowCounter -= Time.deltaTime;
        if(secondsForTextToShowCounter <= 0)
        {
            ResetText();
        }
    }

    /// <summary>
    /// The largest threshold is checked first and the first match wins. With secForAirTimeSize3 = 3
    /// and secForAirTimeSize4 = 5, 4 seconds shows "4 Seconds Air Time!". If the Inspector values
    /// stay at 0, every call, even one for 0 seconds, takes the first branch. Under 1 second with
    /// real thresholds, the current caption stays.
    /// </summary>
    public void UpdateTrickTextWithAirTime(int seconds)
    {
        if (seconds >= secForAirTimeSize4)
        {
            UpdateTrickText(AIR_TIME_LARGE, seconds);
        } else if(seconds >= secForAirTimeSize3)
        {
            UpdateTrickText("Seconds Air Time!", seconds);
        }
        else if(seconds >= secForAirTimeSize2)
        {
            UpdateTrickText(AIR_TIME, seconds);
        }
        else if (seconds >= secForAirTimeSize1)
        {
            UpdateTrickText(AIR_TIME_SMALL, seconds);
        }
    }

    /// <summary>
    /// Uses the same steps as the air time captions with the wheelie thresholds; WheelieController
    /// passes the wheelie length cut down to whole seconds.
    /// </summary>
    public void UpdateTrickTextWithWheelieTime(int seconds)
    {
        if (seconds >= secForWheelieSize4)
        {
            UpdateTrickText(WHEELIE_TIME_LARGE, seconds);
        }
        else if (seconds >= secForWheelieSize3)
        {
            UpdateTrickText("Seconds Wheelie!", seconds);
        }
        else if (seconds >= secForWheelieSize2)
        {
            UpdateTrickText(WHEELIE_TIME, seconds);
        }
        else if (seconds >= secForWheelieSize1)
        {
            UpdateTrickText(WHEELIE_TIME_SMALL, seconds);
        }
    }

    /// <summary>
    /// A single flip matches no case, so the current caption and its countdown are left unchanged.
    /// </summary>
    public void UpdateTrickTextWithFlips(int flips)
    {
        if(flips >= 5)
        {
            UpdateTrickText(CONSECUTIVE_FLIPS5_TEXT);
        }
        else
        {
            switch (flips)
            {
                case 2:
                    UpdateTrickText(CONSECUTIVE_FLIPS2_TEXT);
                    break;
                case 3:
                    UpdateTrickText(CONSECUTIVE_FLIPS3_TEXT);
                    break;
                case 4:
                    UpdateTrickText(CONSECUTIVE_FLIPS4_TEXT);
                    break;
            }
        }
        
    }

    void ResetText()
    {
        trickText.text = "";
    }
}
