/*
 * Scene references for the keypad: number buttons, delete and submit buttons, and the answer
 * display.
 */
using System.Collections.Generic;

using TaskPattern;
using UnityEngine;
using UnityEngine.UI;


namespace EFMatFluency
{
    public class EFMatFluencyResponseViewElements : GeneralTaskResponseViewElements
    {
        /// <summary>
        /// List order sets each button's digit.
        /// </summary>
        public List<EFMatFluencyResponseItemViewElements> numberButtons;
        public EFMatFluencyResponseItemViewElements deleteButton;
        public EFMatFluencyResponseItemViewElements goButton;
        public EFMatFluencyResponseInputViewElements numberAnswer;
    }
}
