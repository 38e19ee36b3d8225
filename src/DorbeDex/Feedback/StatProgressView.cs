using System;
using UnityEngine;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// The progress bar of the old session feedback screen; its view is not in this fragment.
    /// </summary>
    public class StatProgressView : MonoBehaviour
    {
        public void Init(int current, int max, string label) => throw new NotSupportedException("StatProgressView is not in this fragment");
    }
}
