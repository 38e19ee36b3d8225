using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Mot
{
    /// <summary>
    /// The multiple-object-tracking scene's view elements as its panel hands them on: the dots, the
    /// Yes (a target) and No answer buttons, and the correct and incorrect signs.
    /// </summary>
    public class MotTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public List<Button> dots;
        public Button yes;
        public Button no;
        public GameObject correct;
        public GameObject incorrect;
    }
}
