// Stands in for the Unity engine: UI graphics and buttons, events and the event system.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => new List<UnityAction>(listeners).ForEach(call => call());
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        readonly Dictionary<int, GameObject> pointers = new Dictionary<int, GameObject>();

        public EventSystem() => current = this;

        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public bool IsPointerOverGameObject(int pointerId) => pointers.ContainsKey(pointerId);

        /// <summary>
        /// For the host: puts a UI object under a pointer (-1 the mouse, 0 and up the fingers), or
        /// takes it away with null.
        /// </summary>
        public void SetPointerOver(int pointerId, GameObject uiObject)
        {
            if (uiObject) pointers[pointerId] = uiObject; else pointers.Remove(pointerId);
            currentSelectedGameObject = uiObject;
        }
    }

    public class PointerEventData
    {
        public GameObject pointerEnter;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

// Only named in using lines.
namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager { }
}
