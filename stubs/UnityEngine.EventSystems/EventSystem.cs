// Stand-in for UnityEngine.EventSystems.EventSystem (Unity UI): the current event system and its selected object.
// Input arrives through UiInput (driven by the host) rather than an input module.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>Holds the selection and answers pointer-over queries; the last enabled one is current.</summary>
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        GameObject m_Selected;
        bool m_Selecting;

        static EventSystem() => EngineLoop.OnReset += () => s_Systems.Clear();

        public static EventSystem current
        {
            get
            {
                s_Systems.RemoveAll(s => s == null);
                return s_Systems.Count > 0 ? s_Systems[s_Systems.Count - 1] : null;
            }
            set
            {
                if (value == null) return;
                s_Systems.Remove(value);
                s_Systems.Add(value);
            }
        }

        public bool sendNavigationEvents { get; set; } = true;
        public int pixelDragThreshold { get; set; } = 10;
        public bool alreadySelecting => m_Selecting;
        public GameObject firstSelectedGameObject { get; set; }
        public GameObject currentSelectedGameObject => m_Selected;

        protected override void OnEnable()
        {
            s_Systems.Remove(this);
            s_Systems.Add(this);
        }

        protected override void OnDisable() => s_Systems.Remove(this);

        protected override void Start()
        {
            if (firstSelectedGameObject != null && m_Selected == null) SetSelectedGameObject(firstSelectedGameObject);
        }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));

        /// <summary>Deselects the old object and selects the new one, sending IDeselectHandler then ISelectHandler.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_Selecting)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            m_Selecting = true;
            try
            {
                if (selected == m_Selected) return;
                ExecuteEvents.Execute(m_Selected, pointer ?? new BaseEventData(this), ExecuteEvents.deselectHandler);
                m_Selected = selected;
                ExecuteEvents.Execute(selected, pointer ?? new BaseEventData(this), ExecuteEvents.selectHandler);
            }
            finally { m_Selecting = false; }
        }

        /// <summary>True while the host's pointer rests on a UI object (see UiInput).</summary>
        public bool IsPointerOverGameObject() => UiInput.s_Hover != null && UiInput.s_Hover.activeInHierarchy;
        public bool IsPointerOverGameObject(int pointerId) => IsPointerOverGameObject();
    }
}
