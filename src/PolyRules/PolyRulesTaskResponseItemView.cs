/*
 * Forwards Unity pointer down and up events on this object to the PointerDown and PointerUp C#
 * events, and exposes the button, shape and optional duplicate shape.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PolyRules
{
    [RequireComponent(typeof(RectTransform))]
    public class PolyRulesTaskResponseItemView : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public Button button;
        public Shape shape;
        [Tooltip("Optional param: if you want to create a duplicate of the shape for visual purposes.")]
        public Shape altShape;
        public Transform altShapeContainer;

        public event Action PointerDown;
        public event Action PointerUp;

        /// <summary>
        /// The cast cannot fail because RequireComponent guarantees a RectTransform.
        /// </summary>
        public RectTransform rectTransform => (RectTransform)transform;

        public void OnPointerDown(PointerEventData eventData)
        {
            PointerDown?.Invoke();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            PointerUp?.Invoke();
        }
    }
}
