// Stand-in for UnityEngine.UI.Selectable, ColorBlock, Navigation and SpriteState (Unity UI): the base of
// interactive controls, tracking interactable state (with parent CanvasGroups), selection, hover and press.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Tint colours of a control's states.</summary>
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color selectedColor;
        public Color disabledColor;
        public float colorMultiplier;
        public float fadeDuration;

        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = Color.white,
            highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
            pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f),
            selectedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
            disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f),
            colorMultiplier = 1f,
            fadeDuration = 0.1f
        };
    }

    /// <summary>Keyboard/gamepad navigation settings of a control.</summary>
    [Serializable]
    public struct Navigation
    {
        [Flags]
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }

        public Mode mode;
        public bool wrapAround;
        public Selectable selectOnUp;
        public Selectable selectOnDown;
        public Selectable selectOnLeft;
        public Selectable selectOnRight;

        public static Navigation defaultNavigation => new Navigation { mode = Mode.Automatic };
    }

    /// <summary>Sprites of a control's states for sprite-swap transitions.</summary>
    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite selectedSprite;
        public Sprite disabledSprite;
    }

    /// <summary>Base of buttons, toggles, sliders, fields and dropdowns.</summary>
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler,
        ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Selected, Disabled }

        bool m_Interactable = true;
        bool m_PointerInside, m_PointerDown, m_HasSelection;

        public Graphic targetGraphic { get; set; }
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }
        /// <summary>
        /// Transition, colors and spriteState are stored only in this stub. Unity tints or swaps
        /// the target graphic whenever the selection state changes; this stub never touches the
        /// graphic.
        /// </summary>
        public Transition transition { get; set; } = Transition.ColorTint;
        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
        public SpriteState spriteState { get; set; }
        /// <summary>
        /// Navigation is kept only as data here. The stub has no move handling and no
        /// FindSelectableOn lookups, so only mode None, checked on pointer down, has any effect.
        /// Unity moves the selection along these settings.
        /// </summary>
        public Navigation navigation { get; set; } = Navigation.defaultNavigation;

        /// <summary>Whether the control takes input; turning it off drops a held press and the selection.</summary>
        public bool interactable
        {
            get => m_Interactable;
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                if (!value)
                {
                    m_PointerDown = false;
                    if (m_HasSelection && gameObject != null && UiInput.Selected == gameObject) UiInput.Select(null);
                }
            }
        }

        /// <summary>Interactable itself and not switched off by a CanvasGroup above it.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) return false;
                    stop |= g.ignoreParentGroups;
                }
                if (stop) break;
            }
            return true;
        }

        /// <summary>The visual state the control is in (Unity tints or swaps sprites from it).</summary>
        protected SelectionState currentSelectionState =>
            !IsInteractable() ? SelectionState.Disabled
            : m_PointerDown ? SelectionState.Pressed
            : m_HasSelection ? SelectionState.Selected
            : m_PointerInside ? SelectionState.Highlighted
            : SelectionState.Normal;

        protected bool IsPressed() => IsActive() && m_PointerDown;

        protected override void Awake()
        {
            if (targetGraphic == null) targetGraphic = GetComponent<Graphic>();
            base.Awake();
        }

        protected override void OnDisable()
        {
            m_PointerDown = m_PointerInside = m_HasSelection = false;
            base.OnDisable();
        }

        /// <summary>Makes this the selected object.</summary>
        public virtual void Select()
        {
            // Unity returns without selecting when there is no current EventSystem. This stub
            // still selects through UiInput when EventSystem.current is null.
            if (EventSystem.current != null && EventSystem.current.alreadySelecting) return;
            UiInput.Select(gameObject);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && navigation.mode != Navigation.Mode.None) UiInput.Select(gameObject);
            m_PointerDown = true;
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) m_PointerDown = false;
        }

        public virtual void OnPointerEnter(PointerEventData eventData) => m_PointerInside = true;
        public virtual void OnPointerExit(PointerEventData eventData) => m_PointerInside = false;
        public virtual void OnSelect(BaseEventData eventData) => m_HasSelection = true;
        public virtual void OnDeselect(BaseEventData eventData) => m_HasSelection = false;
    }
}
