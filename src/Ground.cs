using UnityEngine;

public class Ground : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag != "Wheelie Detector")
        {
            FindObjectOfType<FlipsController>().IsInAir(false);
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag != "Wheelie Detector")
        {
            FindObjectOfType<FlipsController>().IsInAir(true);
        }
    }
}
