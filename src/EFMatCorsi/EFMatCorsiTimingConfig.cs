using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Corsi timing in seconds: the wait before the demonstration, the gap between lit blocks, how
    /// long a block stays lit, the wait after the demonstration, the time to tap the sequence, the
    /// feedback, the pause between trials, and the instruction and distractor limits.
    /// </summary>
    public class EFMatCorsiTimingConfig : GeneralTaskTimingConfig
    {
        public float waitAboveTime;
        public float itiDelay;
        public float selectionTime;
        public float demoStartDelay;
        public float betweenCueDelay;
        public float stimDisplayTime;
        public float endDemoDelay;
        public float feedbackDuration;
        public float defaultInstructionsTime;
        public float longInstructionsBonusTime;
        public float distractorTimeLimit;
    }
}
