using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatNumberLine
{
    /// <summary>
    /// The number-line scene's view elements as its panel hands them on: the number to place, the
    /// line's 11 ticks (buttons), the submit button, and the items file (lines "NumberSet Phase
    /// ticks").
    /// </summary>
    public class EFMatNumberLineTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public Text number;
        public List<Button> ticks;
        public Button submit;
        public TextAsset items;
    }
}
