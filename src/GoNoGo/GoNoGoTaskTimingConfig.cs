using System;
using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// How long the trial feedback shows, in seconds.
    /// </summary>
    [Serializable]
    public class GoNoGoTaskTimingConfig : GeneralTaskTimingConfig
    {
        public float feedbackTime = 1.5f;
    }
}
