/*
 * A pickup that, on its first trigger contact, adds a normal or red coin to the score, spawns a
 * sound object and destroys itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    [SerializeField] private float timeToCoinSound = 2f;

    private ScoreText scoreText;
    [SerializeField] GameObject coinSound;
    private bool isPlaying;
    [SerializeField] private bool isRedCoin;
    // Start is called before the first frame update
    void Start()
    {
        scoreText = FindObjectOfType<ScoreText>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // isPlaying blocks further contacts that arrive before Destroy takes effect, so each coin
        // is counted once.
        if (!isPlaying)
        {
            isPlaying = true;
            if (isRedCoin)
            {
                scoreText.AddRedCoin();
            }
            else
            {
                scoreText.AddCoin();
            }
            // The sound object is parented to the coin's parent, so it keeps playing after the
            // coin is gone, and it is removed after timeToCoinSound seconds.
            GameObject go = Instantiate(coinSound, this.gameObject.transform.parent);
            Destroy(go, timeToCoinSound);
            Destroy(this.gameObject);
        }
        
    }
}
