/*
 * Task view that reads its elements as CoreSpanTaskControllerViewElements. The cast yields null
 * for other types.
 */
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSpan
{
    public class CoreSpanTaskControllerView : GeneralTaskView
    {
        private CoreSpanTaskControllerViewElements _elements =>
            Elements as CoreSpanTaskControllerViewElements;
    }
}
