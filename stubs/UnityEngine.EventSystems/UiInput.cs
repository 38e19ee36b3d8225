// Stand-in helper for the Unity input module (Unity UI): the host's pointer and keyboard on the UI. It sends pointer
// enter/down/up/click, drag and drop, selection and typing through ExecuteEvents as a mouse press would in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>A text field the host can type into (InputField, TMP_InputField).</summary>
    internal interface IUiTextEntry
    {
        bool CanEdit { get; }
        /// <summary>Replaces the text as typed keys would, one accepted character at a time.</summary>
        void TypeText(string text);
        /// <summary>Ends editing as the Enter key would.</summary>
        void EndTyping();
    }

    /// <summary>A list of options the host can choose from (Dropdown, TMP_Dropdown).</summary>
    internal interface IUiChoice
    {
        bool CanChoose { get; }
        int IndexOf(string optionText);
        void Choose(int index);
    }

    /// <summary>Drives the UI the way a user's pointer and keyboard would; used by the host's scripted input.</summary>
    public static class UiInput
    {
        internal static GameObject s_Selected;
        internal static GameObject s_Hover;
        static PointerEventData s_Press;

        static UiInput() => EngineLoop.OnReset += () => { s_Selected = null; s_Hover = null; s_Press = null; };

        /// <summary>The selected object: the current EventSystem's, or the helper's own when no EventSystem exists.</summary>
        public static GameObject Selected => EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : s_Selected;

        /// <summary>Centre of the object's rectangle in world (screen) space.</summary>
        public static Vector2 CenterOf(GameObject go)
        {
            var c = new Vector3[4];
            ((RectTransform)go.transform).GetWorldCorners(c);
            return new Vector2((c[0].x + c[2].x) / 2f, (c[0].y + c[2].y) / 2f);
        }

        /// <summary>Whether a pointer can reach the object: active in the hierarchy and no CanvasGroup above it blocks raycasts.</summary>
        public static bool CanReach(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return false;
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.blocksRaycasts) return false;
                    stop |= g.ignoreParentGroups;
                }
                if (stop) break;
            }
            return true;
        }

        /// <summary>Raycast-target graphics under the position that the pointer can reach, topmost first.</summary>
        public static List<GameObject> HitAll(Vector2 position)
        {
            var hits = new List<GameObject>();
            var c = new Vector3[4];
            foreach (UI.Graphic g in Object.FindObjectsOfType<UI.Graphic>())
            {
                if (!g.raycastTarget || !g.isActiveAndEnabled || !CanReach(g.gameObject)) continue;
                g.rectTransform.GetWorldCorners(c);
                if (position.x >= Math.Min(c[0].x, c[2].x) && position.x <= Math.Max(c[0].x, c[2].x) &&
                    position.y >= Math.Min(c[0].y, c[2].y) && position.y <= Math.Max(c[0].y, c[2].y)) hits.Add(g.gameObject);
            }
            hits.Reverse();
            return hits;
        }

        static PointerEventData NewData(GameObject target, Vector2 position)
        {
            var hit = new RaycastResult { gameObject = target, screenPosition = position };
            return new PointerEventData(EventSystem.current) { position = position, pointerCurrentRaycast = hit };
        }

        /// <summary>Moves the pointer onto the target, sending exit to the objects left and enter to the objects entered.</summary>
        static void Hover(GameObject target, PointerEventData data)
        {
            if (s_Hover == target) return;
            var entered = new HashSet<Transform>();
            for (Transform t = target != null ? target.transform : null; t != null; t = t.parent) entered.Add(t);
            for (Transform t = s_Hover != null ? s_Hover.transform : null; t != null && !entered.Contains(t); t = t.parent)
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
            var left = new HashSet<Transform>();
            for (Transform t = s_Hover != null ? s_Hover.transform : null; t != null; t = t.parent) left.Add(t);
            s_Hover = target;
            data.pointerEnter = target;
            for (Transform t = target != null ? target.transform : null; t != null && !left.Contains(t); t = t.parent)
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
        }

        public static bool PointerDown(GameObject target) => target != null && PointerDown(target, CenterOf(target));

        /// <summary>Presses the pointer on the target: pointer down up the hierarchy, selection change, potential drag.</summary>
        public static bool PointerDown(GameObject target, Vector2 position)
        {
            if (!CanReach(target)) return false;
            PointerEventData data = NewData(target, position);
            Hover(target, data);
            data.pressPosition = position;
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            data.eligibleForClick = true;
            data.clickCount = 1;
            data.clickTime = Time.unscaledTime;
            if (ExecuteEvents.GetEventHandler<ISelectHandler>(target) != Selected) SetSelected(null, data);
            data.pointerPress = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler)
                ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            data.rawPointerPress = target;
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(target);
            if (data.pointerDrag != null) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
            s_Press = data;
            return true;
        }

        public static bool PointerUp(GameObject target) => PointerUp(target, target != null ? CenterOf(target) : s_Press?.position ?? Vector2.zero);

        /// <summary>Releases the pointer over the target (null: over nothing); returns true if this completed a click.</summary>
        public static bool PointerUp(GameObject target, Vector2 position)
        {
            if (!CanReach(target)) target = null;
            PointerEventData data = s_Press ?? NewData(target, position);
            s_Press = null;
            data.delta = position - data.position;
            data.position = position;
            data.pointerCurrentRaycast = new RaycastResult { gameObject = target, screenPosition = position };
            Hover(target, data);
            if (data.pointerPress != null) ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            else if (data.rawPointerPress == null) ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            GameObject upHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            bool clicked = false;
            if (data.pointerPress != null && data.pointerPress == upHandler && data.eligibleForClick)
                clicked = ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            else if (data.pointerDrag != null && data.dragging)
                ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.dropHandler);
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            if (data.pointerDrag != null && data.dragging) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
            data.dragging = false;
            data.pointerDrag = null;
            return clicked;
        }

        /// <summary>A full click on the target: down, up and click, as a pointer press and release on it would send.</summary>
        public static bool Click(GameObject target) => target != null && Click(target, CenterOf(target));

        public static bool Click(GameObject target, Vector2 position) => PointerDown(target, position) && PointerUp(target, position);

        /// <summary>
        /// Presses on the target at <paramref name="from"/>, drags to <paramref name="to"/> in a few steps and releases there:
        /// begin drag, drag, drop (on <paramref name="dropTarget"/>, or the topmost graphic under <paramref name="to"/>), end drag.
        /// </summary>
        public static bool Drag(GameObject target, Vector2 from, Vector2 to, GameObject dropTarget = null, int steps = 4)
        {
            if (!PointerDown(target, from)) return false;
            PointerEventData data = s_Press;
            if (data.pointerDrag != null)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                data.dragging = true;
                if (data.pointerPress != data.pointerDrag)
                {
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                    data.eligibleForClick = false;
                    data.pointerPress = null;
                    data.rawPointerPress = null;
                }
                for (int i = 1; i <= Math.Max(1, steps); i++)
                {
                    Vector2 p = Vector2.Lerp(from, to, i / (float)Math.Max(1, steps));
                    data.delta = p - data.position;
                    data.position = p;
                    ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
                }
            }
            if (dropTarget == null)
            {
                List<GameObject> hits = HitAll(to);
                dropTarget = hits.Count > 0 ? hits[0] : null;
            }
            PointerUp(dropTarget, to);
            return true;
        }

        /// <summary>Makes the object the selected one, sending deselect to the old one and select to it.</summary>
        public static void Select(GameObject target) => SetSelected(target, null);

        static void SetSelected(GameObject target, BaseEventData data)
        {
            EventSystem es = EventSystem.current;
            if (es != null)
            {
                es.SetSelectedGameObject(target, data ?? new BaseEventData(es));
                return;
            }
            if (target == s_Selected) return;
            data ??= new BaseEventData(null);
            ExecuteEvents.Execute(s_Selected, data, ExecuteEvents.deselectHandler);
            s_Selected = target;
            ExecuteEvents.Execute(target, data, ExecuteEvents.selectHandler);
        }

        /// <summary>
        /// Clicks into the text field on (or above) the target, replaces its text by typing it (onValueChanged per accepted
        /// character, with the field's validation and limit) and presses Enter (onEndEdit). False if the field cannot be edited.
        /// </summary>
        public static bool Type(GameObject target, string text)
        {
            IUiTextEntry field = target != null ? target.GetComponentInParent<IUiTextEntry>() : null;
            if (field == null || !field.CanEdit || !CanReach(((Component)field).gameObject)) return false;
            GameObject go = ((Component)field).gameObject;
            Click(go);
            if (Selected != go) Select(go);
            Raise(() => field.TypeText(text ?? ""));
            Raise(field.EndTyping);
            return true;
        }

        /// <summary>Raises a field's or list's UI events; as in Unity's event system, an exception in a handler is logged and the app goes on.</summary>
        static void Raise(Action raise)
        {
            try { raise(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Picks an option of the dropdown on (or above) the target by index; false if it cannot be used.</summary>
        public static bool Choose(GameObject target, int index)
        {
            IUiChoice list = target != null ? target.GetComponentInParent<IUiChoice>() : null;
            if (list == null || !list.CanChoose || !CanReach(((Component)list).gameObject)) return false;
            Raise(() => list.Choose(index));
            return true;
        }

        /// <summary>Picks an option of the dropdown on (or above) the target by its text; false if absent or unusable.</summary>
        public static bool Choose(GameObject target, string optionText)
        {
            IUiChoice list = target != null ? target.GetComponentInParent<IUiChoice>() : null;
            int index = list != null ? list.IndexOf(optionText) : -1;
            return index >= 0 && Choose(target, index);
        }
    }
}
