// Stand-in for Unity's UI components: what they hold, for the example to show and click.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image;
        public Action onClick;
    }

    public class Slider : Component
    {
        public float value;
    }
}
