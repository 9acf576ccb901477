// Stand-in for UnityEngine.UI: state-only Image, Text, Button and ScrollRect. They need a
// RectTransform, so adding one makes its object a UI object. Taps reach the scripts' handlers from
// the host.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    [RequireComponent(typeof(RectTransform))]
    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : Behaviour
    {
        public bool horizontal { get; set; } = true;
    }
}
