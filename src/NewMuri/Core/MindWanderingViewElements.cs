using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace NewMuri.Core
{
    /// <summary>
    /// The mind-wandering question's scene elements: its container (with the question) and its
    /// choice buttons, numbered from 1 in order.
    /// </summary>
    public class MindWanderingViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public List<Button> choices;
    }
}
