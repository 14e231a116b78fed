// Stand-in for Unity's UI package (UnityEngine.UI), written from what the game's scripts call.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Slider : Component
    {
        float current;

        /// <summary>Kept between 0 and 1, the slider's ends.</summary>
        public float value { get => current; set => current = System.Math.Clamp(value, 0f, 1f); }
    }

    public class Dropdown : Component
    {
        public int value;
    }
}
