/*
 * Keeps background music playing across scene loads and cycles its volume. After
 * secondsMarkToLowerVolume it drops to lowVolume, and after a further secondsMarkToUpVolume it
 * returns to highVolume, with the counter restarting at each switch.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{   
    private AudioSource audioSource;

    [SerializeField] float lowVolume = 0.15f;
    [SerializeField] float highVolume = 0.3f;
    [SerializeField] float secondsMarkToLowerVolume;
    [SerializeField] float secondsMarkToUpVolume;

    float timeCounter;
    bool volumeIsLow = false;

    void Start()
    {
        DontDestroyOnLoad(this);
        audioSource = GetComponent<AudioSource>();
        audioSource.Play();
    }

    void Update()
    {   
        // Counts scaled time, so a pause at timeScale 0 freezes the volume cycle and slow motion
        // stretches it.
        timeCounter += Time.deltaTime;

        //Lower Volume
        if(timeCounter >= secondsMarkToLowerVolume &&volumeIsLow == false)
        {
            SetVolume(lowVolume);
            timeCounter = 0f;
            volumeIsLow = true;
        }

        //Up Volume
        if (timeCounter >= secondsMarkToUpVolume && volumeIsLow == true)
        {
            SetVolume(highVolume);
            timeCounter = 0f;
            volumeIsLow = false;
        }
    }
    public void SetVolume(float volume)
    {
        audioSource.volume = volume;
    }
}
