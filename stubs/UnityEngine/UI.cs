// Stand-in for Unity's engine and UI packages, not Unity: images, buttons, tilemaps and the event system.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;

        public override string ToString() => $"Image {color}";
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        // The host delivers a click through Invoke.
        public class ButtonClickedEvent
        {
            private Action _calls;

            public void AddListener(Action call) => _calls += call;

            public void Invoke() => _calls?.Invoke();
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Behaviour
    {
        public Color color = Color.white;

        public override string ToString() => $"Tilemap {color}";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public EventSystem() => current = this;

        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; private set; }

        /// <summary>
        /// Only stores the object, unlike Unity, which also sends deselect and select events to the
        /// old and new objects.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

        public override string ToString() => $"EventSystem selected {currentSelectedGameObject?.name ?? "none"}";
    }
}
