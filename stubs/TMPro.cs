// Stand-in for the TextMeshPro package (TMPro), written from what the game's scripts call.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text { get; set; } = "";

        public void SetText(string sourceText) => text = sourceText;
    }

    public class TMP_Dropdown : Component
    {
        public int value;
    }
}
