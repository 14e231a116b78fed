using TMPro;
using UnityEngine;

public class CheckForNewAbility : MonoBehaviour
{
    SaveObject so;
    private TextMeshProUGUI text;
    [SerializeField] string noticeForPlayer;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
        so = SaveManager.Load();
        if(so.playerHasNewAbility)
        {
            text.text = noticeForPlayer;
        }
        else
        {
            text.text = "";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
