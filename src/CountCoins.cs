using UnityEngine;

public class CountCoins : MonoBehaviour
{
    private int coins;
    // Start is called before the first frame update
    void Start()
    {
        coins = this.gameObject.transform.childCount;
        SaveManager.SetNumberOfCoins(coins);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
