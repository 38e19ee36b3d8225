using System;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
    /// <summary>
    /// The scene parts of a mock trial: its container and the button that ends it.
    /// </summary>
    [Serializable]
    public class EFMatMockTrialViewElements : ITaskViewElements
    {
        public Transform container;
        public Button continueButton;
    }
}
