/*
 * Drives the player from Input System callbacks. Tilt input applies torque each frame, boost and
 * slowdown set the speed of every SurfaceEffector2D found at Start, and jumps add an upward
 * impulse limited by abilities read from the active save. Mega boost runs a timed chain through
 * Invoke: activation raises effector speed and zooms out, EndMegaBoostUse restores speed and
 * starts the cooldown, and EndMegaBoostCooldown allows the boost again. Meanwhile Update fills or
 * drains a slider to show progress. Public TouchedGround and PlayerIsInAir reset the jump flags
 * and start the late-jump window.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{	
	[Header("Stats")]
    [SerializeField] float torqueAmount;
    [SerializeField] float boostSpeed;
	[SerializeField] float megaBoostSpeed;
    [SerializeField] float normalSpeed;
    [SerializeField] float slowSpeed;
    [SerializeField] float jumpAmount;
	[SerializeField] float megaJumpAmount;
	[SerializeField] float megaBoostEffectTime = 0f;
	[SerializeField] float megaBoostCooldownTime = 0f;
	/// <summary>
	/// Grace period after PlayerIsInAir during which a jump is still accepted as if from the
	/// ground, as long as no jump has been used since landing.
	/// </summary>
	[SerializeField] float jumpedTooLateTime = 0f;

	[Header("Abilities")]
	[SerializeField] bool hasUnlockedJump;
	[SerializeField] bool hasUnlockedAirJump;
	[SerializeField] bool hasUnlockedDoubleJump;
	[SerializeField] bool hasUnlockedMegaBoost;
	[SerializeField] bool hasUnlockedMegaJump;
	
	[Header("Audio")]
	[SerializeField] AudioClip megaBoostActivatedSound;
	[SerializeField] AudioClip megaBoostReadySound;
	[SerializeField] float megaBoostActivateSoundVolume;
	[SerializeField] float megaBoostReadySoundVolume;

	[Header("Extra")]
	[SerializeField] Slider megaBoostSlider;
	[SerializeField] DustTrail dustTrail;

	AudioSource audioSource;
	Rigidbody2D rb2d;
    JumpEffects jumpEffects;

	SurfaceEffector2D[] surfaceEffectors;

	AirTimeController airTimeController;

	SaveObject so;
	
	/// <summary>
	/// Every Jump sets usedJumpOne, but only the double-jump branch sets usedJumpTwo. TouchedGround
	/// clears both.
	/// </summary>
	bool usedJumpOne = false;
	bool usedJumpTwo = false;

	bool isUsingMegaBoost = false;
	bool canMove = true;
	bool canUseMegaBoost = true;
	
	bool playerIsRotatingLeft = false;
	bool playerIsRotatingRight = false;
	
	float jumpedTooLateCounter = 0;
	/// <summary>
	/// Shared slider counter. It counts up toward megaBoostCooldownTime while the boost is idle and
	/// down from megaBoostEffectTime while the boost is active.
	/// </summary>
	float megaBoostCooldownCounterForSlider;

	float tiltAmount;

    CameraController camController;

    bool slowmotionActive;

    void Start()
    {
        FindAllObjects();
		// Must come before CheckAbilities, which reads every ability flag from so.
		so = SaveManager.Load();

		CheckAbilities();

		if (hasUnlockedMegaJump)
        {
			// Mega jump replaces the jump force used by every jump, rather than adding a separate
			// action.
			jumpAmount = megaJumpAmount;
        }
        
		// Starting at the full cooldown makes the slider read 1 when the level begins.
		megaBoostCooldownCounterForSlider = megaBoostCooldownTime;

		if(hasUnlockedMegaBoost)
        {
			megaBoostSlider.gameObject.SetActive(true);
        }
    }

    void Update()
    {
		jumpedTooLateCounter += Time.deltaTime;
        
		if(canMove == true)
        {
			PlayerIsRotating();
        }

        if (isUsingMegaBoost == false)
        {
			LoadMegaBoostSlider();
        }
        else
        {
			UnloadMegaBoostSlider();
        }
    }

    public void Slowmotion(InputAction.CallbackContext context)
    {
        if (context.started && slowmotionActive == false)
        {
            // Pressing again toggles between 0.2 and 1, which also overrides any time scale set
            // elsewhere.
            Time.timeScale = 0.2f;
            slowmotionActive = true;
        }
        else if (context.started && slowmotionActive == true)
        {
            Time.timeScale = 1f;
            slowmotionActive = false;
        }
    }

    private void PlayerIsRotating()
    {
        if (playerIsRotatingLeft)
        {
            // The absolute tilt scales the torque, so partial stick input rotates more slowly.
            // Positive torque turns counterclockwise and negative turns clockwise.
            rb2d.AddTorque(torqueAmount * Time.deltaTime * Mathf.Abs(tiltAmount));
        }
        else if (playerIsRotatingRight)
        {
            rb2d.AddTorque(-torqueAmount * Time.deltaTime * Mathf.Abs(tiltAmount));
        }
    }

    private void LoadMegaBoostSlider()
    {
        megaBoostCooldownCounterForSlider += Time.deltaTime;
        // The value is clamped to 1 once the cooldown has passed. For example, with a 10 s
        // cooldown and the counter at 4 s, the slider shows 0.4.
        if(megaBoostCooldownCounterForSlider >= megaBoostCooldownTime)
        {
            megaBoostSlider.value = 1;
        }
        else
        {
            megaBoostSlider.value = megaBoostCooldownCounterForSlider / megaBoostCooldownTime;
        }
    }

    private void UnloadMegaBoostSlider()
    {
        megaBoostCooldownCounterForSlider -= Time.deltaTime;
        // Drains from 1 at activation to 0 as the effect ends. For example, with a 3 s effect and
        // 1.5 s left, the slider shows 0.5.
        megaBoostSlider.value = megaBoostCooldownCounterForSlider / megaBoostEffectTime;
    }

    private void FindAllObjects()
    {
        rb2d = GetComponent<Rigidbody2D>();
		// Gathered once, so boost, slowdown and mega boost speeds reach only effectors present at
		// Start.
		surfaceEffectors = FindObjectsOfType<SurfaceEffector2D>();
        airTimeController = FindObjectOfType<AirTimeController>();
        camController = FindObjectOfType<CameraController>();
        jumpEffects = FindObjectOfType<JumpEffects>();
        audioSource = GetComponent<AudioSource>();
    }

	private void CheckAbilities()
    {
		hasUnlockedJump = so.hasUnlockedJump;
		hasUnlockedAirJump = so.hasUnlockedAirJump;
		hasUnlockedDoubleJump = so.hasUnlockedDoubleJump;
		hasUnlockedMegaBoost = so.hasUnlockedMegaBoost;
		hasUnlockedMegaJump = so.hasUnlockedMegaJump;
	}

	public void DisableControls()
    {
		canMove = false;
    }

	public void Boost(InputAction.CallbackContext context)
	{
		if (canMove == true)
		{
			if (isUsingMegaBoost == false)
			{
				// Canceled (release) restores normal speed, and any other phase sets boost speed.
				// The whole check is skipped during mega boost so a boost press can't override its
				// speed.
				if (context.canceled)
				{
					SetSurfaceEffectorsSpeed(normalSpeed);
				}
				else
				{
					SetSurfaceEffectorsSpeed(boostSpeed);
				}
			}
		}
	}

	public void Slowdown(InputAction.CallbackContext context)
	{
		if (canMove == true)
		{
			if (isUsingMegaBoost == false)
			{
				if (context.canceled)
				{
					SetSurfaceEffectorsSpeed(normalSpeed);
				}
				else
				{
					SetSurfaceEffectorsSpeed(slowSpeed);
				}

			}
		}
	}

	public void RotatePlayer(InputAction.CallbackContext context)
	{
		// The sign of the axis value picks the direction, its size scales the torque in
		// PlayerIsRotating, and zero stops rotation.
		tiltAmount = context.ReadValue<float>();
		if (tiltAmount > 0f)
		{
			playerIsRotatingRight = true;
			playerIsRotatingLeft = false;
		}
		else if(tiltAmount < 0f)
		{
			playerIsRotatingRight = false;
			playerIsRotatingLeft = true;
		}
		else
		{
			playerIsRotatingRight = false;
			playerIsRotatingLeft = false;
		}
	}

	public void PlayerJump(InputAction.CallbackContext context)
	{
		if (context.started)
        {
			
			if (hasUnlockedJump == true)
			{
				// Checks run in order: a ground jump first, then a late jump inside the grace
				// window, then an air jump if it is unlocked and unused, then the double jump once
				// per landing.
				if (airTimeController.IsTouchingGround() == true)
				{
					Jump();
				}
				else if(jumpedTooLateCounter <= jumpedTooLateTime && usedJumpOne == false)
				{
					Jump();
				}
				else
				{
					if(hasUnlockedAirJump == true)
					{
						if(usedJumpOne == false)
						{
							Jump();
						}
						else if(hasUnlockedDoubleJump == true)
						{
							if(usedJumpTwo == false)
							{
								Jump();
								usedJumpTwo = true;
							}
						}
					}
				}
				
			}
		}
	}

	public void MegaBoost(InputAction.CallbackContext context)
	{
		if (canMove)
        {
			// canUseMegaBoost stays false through both the effect and the cooldown, so presses
			// during either are ignored.
			if (context.started && canUseMegaBoost && hasUnlockedMegaBoost)
			{
				ActivateMegaBoost();
			}
		}
	}

	

	private void ActivateMegaBoost()
	{
		//Play Sound
		audioSource.PlayOneShot(megaBoostActivatedSound, megaBoostActivateSoundVolume);

		//Set Speed
		SetSurfaceEffectorsSpeed(megaBoostSpeed);

		//Set Bools
		isUsingMegaBoost = true;
		canUseMegaBoost = false;

		//Zoom out
		camController.ZoomOutCamera();

		//Set Counter for Slider
		megaBoostCooldownCounterForSlider = megaBoostEffectTime;

		//Dust colors
		dustTrail.EmmitMegaBoostColors();
        

		//Invoke Next Method
		Invoke("EndMegaBoostUse", megaBoostEffectTime);
	}

	private void SetSurfaceEffectorsSpeed(float speed)
	{
		foreach (SurfaceEffector2D surfaceEffector in surfaceEffectors)
		{
			surfaceEffector.speed = speed;
		}
	}

	private void EndMegaBoostUse()
	{
		//Set Speed
		SetSurfaceEffectorsSpeed(normalSpeed);

		//No Longer Using It
		isUsingMegaBoost = false;
		canUseMegaBoost = false;

		//Zoom In
		camController.ZoomInCamera();

		//Set Counter for Slider
		megaBoostCooldownCounterForSlider = 0f;

		//Dust colors
		dustTrail.EmmitNormalColors();

		//Invoke Next Method
		Invoke("EndMegaBoostCooldown", megaBoostCooldownTime);
	}

	private void EndMegaBoostCooldown()
    {	
		//Play Sound
		audioSource.PlayOneShot(megaBoostReadySound, megaBoostReadySoundVolume);

		canUseMegaBoost = true;
	}

	public void TouchedGround()
    {
		usedJumpTwo = false;
		usedJumpOne = false;
    }

	private void Jump()
    {
		// An impulse adds to the current velocity instead of replacing it, so a jump made while
		// falling gives less net upward speed.
		rb2d.AddForce(Vector2.up * jumpAmount, ForceMode2D.Impulse);
		usedJumpOne = true;
		jumpEffects.Jump();
	}

	public void PlayerIsInAir()
	{
		// Restarts the late-jump grace window that PlayerJump measures against jumpedTooLateTime.
		jumpedTooLateCounter = 0f;
	}

	private void OnCollisionExit2D(Collision2D other)
    {
        if(other.gameObject.tag == "Ground")
        {
			dustTrail.StopSliding();
        }
    }

	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Ground")
		{
			dustTrail.ResumeSliding();
		}
	}

}
