// Stand-in for Unity's engine: the UI components that the scripts use, with no drawing.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class RawImage : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            Action listeners;
            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
