// Stand-in for the Unity engine's UI components (UnityEngine.UI; not Unity's code): their state
// only, as nothing is drawn. The host's "click" honours Button.interactable.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
