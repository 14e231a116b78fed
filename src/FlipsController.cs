/*
 * Counts flips from the z rotation each frame. Passing through about 180 degrees arms a flip and
 * records its direction, and returning near 0 degrees completes it. If the finishing direction
 * matches the direction at 180, it scores a flip and plays a sound; a reversed motion scores a
 * fake flip. Ground contact, via IsInAir, widens the completion window while grounded, and landing
 * reports the consecutive flip count.
 */
using UnityEngine;

public class FlipsController : MonoBehaviour
{
    [SerializeField] AudioClip flipSound;
    [SerializeField] private float flipVolume = .5f;
    AudioSource audioSource;
    private float lastRotation;
    private bool passedIn180, reached180Clockwise, markReached180Clockwise;
    /// <summary>
    /// Euler z runs from 0 to 360, so the full-flip windows wrap through zero. In the air a flip
    /// completes above 350 or below 10, and on the ground above 320 or below 30.
    /// </summary>
    const float minHalfFlip = 170f, maxHalfFlip = 190f, minFullFlip = 350f, maxFullFlip = 10f,
        minFullFlipWithTouchingGround = 320f, maxFullFlipWithTouchingGround = 30f;

    ScoreText scoreText;
    private int consecutiveFlipsCounter;
    TrickText trickText;

    private bool isInAir;

    // Start is called before the first frame update
    void Start()
    {
        lastRotation = transform.rotation.eulerAngles.z;
        scoreText = FindObjectOfType<ScoreText>();
        trickText = FindObjectOfType<TrickText>();
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        CheckForFlips();
    }

    void CheckForFlips()
    {
        float rotation = transform.rotation.eulerAngles.z;
        // Only angles strictly between 170 and 190 degrees arm a flip.
        if (rotation > minHalfFlip && rotation < maxHalfFlip)
        {
            Reached180Degrees(rotation);
        }

        // Direction is the sign of the change since the last frame, and a frame with no change
        // does nothing.
        if (passedIn180)
        {
            if (rotation > lastRotation)
            {
                MakingAFlip(rotation, false);
            }
            else if (rotation < lastRotation)
            {
                MakingAFlip(rotation, true);
            }
        }

        lastRotation = rotation;
    }

    void Reached180Degrees(float currentRotation)
    {
        passedIn180 = true;
        // Direction is taken from the first frame inside the 180 window only, so a wobble back
        // inside the window cannot change it until the flip finishes.
        if (!markReached180Clockwise)
        {
            reached180Clockwise = currentRotation < lastRotation;
        }
        markReached180Clockwise = true;
    }

    void MakingAFlip(float currentRotation, bool isFlippingClockwise)
    {
        // Worked example: z rising through 175 arms the flip with reached180Clockwise false. At
        // 352 the rotation is still rising, so isFlippingClockwise is false and FinishedAFlip gets
        // true.
        if (passedIn180 && (currentRotation > minFullFlip || currentRotation < maxFullFlip))
        {
            FinishedAFlip(!isFlippingClockwise);
        }
        else if(passedIn180 && !isInAir && ((currentRotation > minFullFlipWithTouchingGround) || (currentRotation < maxFullFlipWithTouchingGround)))
        {
            FinishedAFlip(!isFlippingClockwise);
        }
    }

    void FinishedAFlip(bool flippedFromRight)
    {
        // With the example above, flippedFromRight is true and reached180Clockwise is false, so
        // neither test matches and it counts as a real flip. It is fake only when the finishing
        // direction differs from the direction at 180.
        if ((flippedFromRight && reached180Clockwise) ||
            (!flippedFromRight && !reached180Clockwise))
        {
            scoreText.AddFakeFlip();
            trickText.UpdateTrickTextWithFakeFlip();
        }
        else
        {
            scoreText.AddFlip();
            consecutiveFlipsCounter++;
            audioSource.PlayOneShot(flipSound, flipVolume);
        }
        // Clearing both flags means the next flip must pass through 180 again before it can count.
        passedIn180 = false;
        markReached180Clockwise = false;
    }

    public void IsInAir(bool isInAir)
    {
        this.isInAir = isInAir;
        if(!isInAir)//landed
        {
            // Runs on every landing, even with zero flips, while the trick text shows only combos
            // of two or more.
            scoreText.AddConsecutiveFlips(consecutiveFlipsCounter);
            if (consecutiveFlipsCounter > 1)
            {
                trickText.UpdateTrickTextWithFlips(consecutiveFlipsCounter);
            }
            consecutiveFlipsCounter = 0;
        }
    }
}
