// Stand-in for Unity's UI package (namespace UnityEngine.UI): the widgets src/ reads and sets. They
// keep what is set and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : MonoBehaviour
    {
        public class ToggleEvent
        {
            readonly List<Action<bool>> listeners = new List<Action<bool>>();

            public void AddListener(Action<bool> call) => listeners.Add(call);

            public void Invoke(bool value) => listeners.ForEach(l => l(value));
        }

        bool on;

        public bool interactable = true;

        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>A change of value calls the listeners, as in Unity.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>A press: the toggle flips only when it is interactable.</summary>
        public void OnPointerClick()
        {
            if (interactable) isOn = !isOn;
        }
    }
}
