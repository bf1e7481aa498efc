// Stand-in for Unity's UI (namespace UnityEngine.UI): the components the scripts use. A Button's
// click is what the scene wires to it, as the inspector would.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
    }

    public class Image : Behaviour
    {
        Color shown;

        public Color color
        {
            get { return shown; }
            set
            {
                shown = value;
                Engine.Print(gameObject.name + " colour " + value);
            }
        }
    }

    public class Button : Behaviour
    {
        public Action onClick;
    }

    public class Slider : Behaviour
    {
        public float maxValue;
        public float value;
    }
}
