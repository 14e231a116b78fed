/*
 * Plays the jump particle effect and the jump sound, through the AudioSource on this object, each
 * time PlayerController makes the rider jump.
 */
using UnityEngine;

public class JumpEffects : MonoBehaviour
{
    [SerializeField] ParticleSystem jumpEffect;
    [SerializeField] AudioClip jumpSound;

    AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void Jump()
    {
        jumpEffect.Play();
        audioSource.PlayOneShot(jumpSound);
    }
}
