/*
 * Shows the active save slot's name in this object's TextMeshPro text, set once at Start.
 */
using TMPro;
using UnityEngine;

public class PlayerName : MonoBehaviour
{
    TextMeshProUGUI text;
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
        text.text = SaveManager.GetActiveSaveFileName();
    }

    void Update()
    {
        
    }
}
