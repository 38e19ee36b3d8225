/*
 * Per-button parts: canvasGroup dims the button, keyboardButtonText shows its key.
 */
using TaskPattern;
using TMPro;
using UnityEngine;

namespace DmccSternberg
{
    public class DmccSternbergResponseItemViewElements : GeneralTaskResponseViewElements
    {
        public CanvasGroup canvasGroup;
        
        public TMP_Text keyboardButtonText;
    }
}
