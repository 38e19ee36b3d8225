/*
 * Gives the task view its container, which present and dismiss activate and deactivate.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using NewMuri.Core;
using CoreTP;

namespace MatchToSample
{
    public class MatchToSampleTaskViewElements : CoreTaskViewElements
    {
        public Transform container;
    }
}
