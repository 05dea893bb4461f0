// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): the controls' state and
// their events. A control's value set to a new value fires its onValueChanged, as in Unity.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Dropdown : Behaviour
    {
        int current;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value
        {
            get { return current; }
            set
            {
                // No clamping happens here, unlike Unity's Dropdown, which clamps the value to the
                // options' range before comparing.
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return current; }
            set
            {
                // Any float is kept here, unlike Unity's Slider, which first clamps to
                // minValue..maxValue, 0 to 1 by default.
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
