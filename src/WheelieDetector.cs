/*
 * Forwards trigger changes around a wheel to the wheelie and air time controllers and ignores
 * objects tagged Coin. Each exit counts as lifting a wheel and each enter as landing one, and both
 * toggle the wheelie state.
 */
using UnityEngine;

public class WheelieDetector : MonoBehaviour
{
    
    WheelieController wheelieController;
    AirTimeController airTimeController;
    // Start is called before the first frame update
    void Start()
    {
        wheelieController = FindObjectOfType<WheelieController>();
        airTimeController = FindObjectOfType<AirTimeController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    

    private void OnTriggerExit2D(Collider2D other)
    {
        if (!other.gameObject.CompareTag("Coin"))
        {
            wheelieController.WheelieDetectorChangeState();
            airTimeController.LiftedAWheel();
        }
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!other.gameObject.CompareTag("Coin"))
        {
            wheelieController.WheelieDetectorChangeState();
            airTimeController.LandedAWheel();
        }
    }
}
