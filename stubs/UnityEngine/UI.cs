// Stand-in for the engine's UI components: they keep what the screen would show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0, 1); }
    }

    public class Slider : Behaviour
    {
        public float value;
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Stands for the engine's event system, so that the scripts' using lines resolve.</summary>
    public class EventSystem : Behaviour { }
}
