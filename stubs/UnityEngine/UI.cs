// Stand-in for Unity's UI module (not Unity's code): the UI components with the members the scripts use.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
