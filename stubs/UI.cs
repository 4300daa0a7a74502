// Stand-in for Unity's UI and event system, written for this project: it keeps what was set and
// runs a button's listeners; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void RemoveAllListeners()
            {
                listeners.Clear();
            }

            /// <summary>
            /// Runs the listeners there when the click began, in the order they were added.
            /// </summary>
            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                {
                    call();
                }
            }
        }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Slider : Component
    {
        public float value { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>
        /// The UI object that the host selected.
        /// </summary>
        public GameObject currentSelectedGameObject { get; set; }
    }
}
