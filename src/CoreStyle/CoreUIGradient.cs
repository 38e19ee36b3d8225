using UnityEngine;

namespace CoreStyle
{
    /// <summary>
    /// A UI element's gradient fill, set by the skin controllers.
    /// </summary>
    public class CoreUIGradient : MonoBehaviour
    {
        public Gradient EffectGradient { get; set; }
    }
}
