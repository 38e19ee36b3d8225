// Stand-in for UnityEngine.UI.Slider and Scrollbar (Unity UI): bounded values raising onValueChanged when they change.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>A value between minValue and maxValue, optionally whole numbers.</summary>
    public class Slider : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        float m_Min, m_Max = 1f, m_Value;
        bool m_WholeNumbers;
        SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public Direction direction { get; set; }
        /// <summary>
        /// fillRect and handleRect are stored only. Unity moves their anchors to show the value;
        /// this stub never does.
        /// </summary>
        public RectTransform fillRect { get; set; }
        public RectTransform handleRect { get; set; }

        /// <summary>Changing a bound re-clamps the value (raising onValueChanged if it moves).</summary>
        public float minValue { get => m_Min; set { m_Min = value; Set(m_Value, true); } }
        public float maxValue { get => m_Max; set { m_Max = value; Set(m_Value, true); } }
        public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value, true); } }

        /// <summary>
        /// Only code changes the value here, because the stub has no drag or move handling. Unity's
        /// slider also changes it from pointer drags and arrow keys.
        /// </summary>
        public virtual float value { get => Clamp(m_Value); set => Set(value, true); }

        public float normalizedValue
        {
            get => Mathf.Approximately(m_Min, m_Max) ? 0f : Mathf.InverseLerp(m_Min, m_Max, value);
            set => this.value = Mathf.Lerp(m_Min, m_Max, value);
        }

        public virtual void SetValueWithoutNotify(float input) => Set(input, false);

        float Clamp(float v)
        {
            v = Mathf.Clamp(v, Math.Min(m_Min, m_Max), Math.Max(m_Min, m_Max));
            return m_WholeNumbers ? Mathf.Round(v) : v;
        }

        protected virtual void Set(float input, bool sendCallback)
        {
            float v = Clamp(input);
            if (m_Value == v) return;
            m_Value = v;
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }
    }

    /// <summary>A scroll position from 0 to 1, optionally in steps, with the handle size.</summary>
    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

        [Serializable]
        public class ScrollEvent : UnityEvent<float> { }

        float m_Value, m_Size = 0.2f;
        int m_Steps;
        ScrollEvent m_OnValueChanged = new ScrollEvent();

        public ScrollEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public Direction direction { get; set; }
        public float size { get => m_Size; set => m_Size = Mathf.Clamp01(value); }
        public int numberOfSteps { get => m_Steps; set { m_Steps = value; Set(m_Value, true); } }

        public float value
        {
            get => m_Steps > 1 ? Mathf.Round(m_Value * (m_Steps - 1)) / (m_Steps - 1) : m_Value;
            set => Set(value, true);
        }

        public virtual void SetValueWithoutNotify(float input) => Set(input, false);

        void Set(float input, bool sendCallback)
        {
            float old = value;
            m_Value = Mathf.Clamp01(input);
            if (sendCallback && value != old) m_OnValueChanged.Invoke(value);
        }
    }
}
