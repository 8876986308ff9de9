// Stand-in for the Unity engine's UI slider: setting its value to a new one, as a drag does, tells its listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call)
            {
                listeners.Add(call);
            }

            internal void Invoke(float value)
            {
                foreach (Action<float> listener in listeners)
                    listener(value);
            }
        }

        float current;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        /// <summary>
        /// Unity's slider clamps to its range; here any value is kept.
        /// </summary>
        public float value
        {
            get => current;
            set
            {
                if (value == current)
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
