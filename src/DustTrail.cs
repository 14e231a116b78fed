/*
 * Drives the dust particles and looping slide sound, starting and stopping them together. It can
 * also switch the particle start colours between a normal pair and a boost pair.
 */
using UnityEngine;

public class DustTrail : MonoBehaviour
{
    private ParticleSystem dustParticles;
    AudioSource audioSource;
    [SerializeField] float slidingSoundVolume;
    [SerializeField] Color normalColor1, normalColor2, meagBoostColor1, meagBoostColor2;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        dustParticles = GetComponent<ParticleSystem>();
        // Playing and then pausing at once leaves the source silent, so the later UnPause calls in
        // ResumeSliding have a started clip to resume.
        audioSource.Play();
        audioSource.Pause();
    }

    public void EmmitNormalColors()
    {
        // main is a struct, but setting its properties writes through to the particle system, so
        // it needs no reassignment.
        var main = dustParticles.main;
        main.startColor = new ParticleSystem.MinMaxGradient(normalColor1, normalColor2);
    }

    public void EmmitMegaBoostColors()
    {
        var main = dustParticles.main;
        main.startColor = new ParticleSystem.MinMaxGradient(meagBoostColor1, meagBoostColor2);
    }

    public void StopSliding()
    {
        dustParticles.Stop();
        audioSource.Pause();
    }

    public void ResumeSliding()
    {
        dustParticles.Play();
        audioSource.UnPause();
    }
}
