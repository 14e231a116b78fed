/*
 * Sets skippedFinish in the saved record whenever any 2D collider enters this trigger, by loading
 * the record, changing it and saving it.
 */
using UnityEngine;

public class SkippedTheFinish : MonoBehaviour
{
    SaveObject so;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        so = SaveManager.Load();
        so.skippedFinish = true;
        SaveManager.Save(so);
    }
}
