// Stand-in for Unity's UI, event and TextMeshPro types (no registry serves Unity): only the members
// that src/ and example/ call. Nothing is drawn; the texts, sprites and colours are kept to be printed.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        void Awake() => current = this;
        /// <summary>The console has no pointer, so it is never over the UI.</summary>
        public bool IsPointerOverGameObject() => false;
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }

    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
