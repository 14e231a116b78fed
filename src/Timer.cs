/*
 * Adds scaled frame time every frame, so the total is the game time since this component started
 * updating.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    float time = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
    }

    public float GetTotalTime()
    {
        return time;
    }
}
