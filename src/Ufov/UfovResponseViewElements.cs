using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Ufov
{
    /// <summary>
    /// The two answers of a trial: one button per central stimulus (focus), one per spoke.
    /// </summary>
    public class UfovResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public List<Button> focusButtons;
        public List<Button> spokeButtons;
    }
}
