/*
 * On the player's first entry into this trigger, plays the finish effect and sound, adds the
 * finish bonus and saves the player's data. It then loads the records scene after a delay.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour
{
    [SerializeField] private ParticleSystem finishEffect;
    [SerializeField] private float secondsAfterFinish = 2f;
    [SerializeField] private int scoreForFinish;

    ScoreText scoreText;
    LevelLoader levelLoader;
    bool hasFinished;

    // Start is called before the first frame update
    void Start()
    {
        scoreText = FindObjectOfType<ScoreText>();
        levelLoader = FindObjectOfType<LevelLoader>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // hasFinished keeps the bonus and the save to a single time, even if several player
        // colliders enter.
        if (other.tag == "Player" && !hasFinished)
        {
            hasFinished = true;
            finishEffect.Play();
            GetComponent<AudioSource>().Play();
            scoreText.AddFinishLineScore(scoreForFinish);
            scoreText.SavePlayerData();
            // The scene change is called by name after secondsAfterFinish, which is 2 seconds by
            // default.
            Invoke("LoadRecordsScene", secondsAfterFinish);
        }
    }

    void LoadRecordsScene()
    {
        levelLoader.LoadRecordsScene();
    }
}
