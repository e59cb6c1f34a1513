// Stand-in for Unity's UI components, not Unity's code: the members that the game's scripts in
// src/ use. See README.md.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Slider : Component
    {
        float level;
        public float value { get => level; set => level = Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
