// Stand-in for the Unity engine's event system and UI (UnityEngine.EventSystems, UnityEngine.UI),
// as far as the scripts in src/ call them: selection, automatic navigation downwards and an input
// field that a click opens for typing. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>The event system of the scene: the one that woke last.</summary>
        public static EventSystem current { get; private set; }

        public GameObject firstSelectedGameObject { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        void Awake()
        {
            current = this;
        }

        /// <summary>Selects the object; an input field that loses the selection closes, as the engine's OnDeselect does.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            UI.InputField previous = currentSelectedGameObject != null ? currentSelectedGameObject.GetComponent<UI.InputField>() : null;
            if (previous != null && currentSelectedGameObject != selected) previous.isFocused = false;
            currentSelectedGameObject = selected;
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        static readonly List<Selectable> all = new List<Selectable>();

        void Awake()
        {
            all.Add(this);
        }

        void OnDestroy()
        {
            all.Remove(this);
        }

        /// <summary>
        /// The active Selectable below this one that lies nearest the downward line, scored as the
        /// engine's automatic navigation does (distance along the direction over squared distance);
        /// null when there is none.
        /// </summary>
        public Selectable FindSelectableOnDown()
        {
            Selectable best = null;
            float bestScore = 0f;
            foreach (Selectable other in all)
            {
                if (other == this || !other.gameObject.activeSelf) continue;
                Vector3 offset = other.transform.position - transform.position;
                float along = -offset.y;
                if (along <= 0f) continue;
                float score = along / (offset.x * offset.x + offset.y * offset.y + offset.z * offset.z);
                if (score > bestScore)
                {
                    best = other;
                    bestScore = score;
                }
            }
            return best;
        }
    }

    public class InputField : Selectable
    {
        /// <summary>True while the field is open for typing.</summary>
        public bool isFocused { get; internal set; }

        public void OnPointerClick(EventSystems.PointerEventData eventData)
        {
            isFocused = true;
        }
    }
}
