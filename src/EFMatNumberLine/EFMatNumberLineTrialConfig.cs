using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// A number-line trial, for its sequence and its view: the target's tick and number, the labels
    /// of the line's ends, whether it is practice, the submit button and the timing.
    /// </summary>
    public class EFMatNumberLineTrialConfig : GeneralTaskTrialConfig, ITaskViewConfig
    {
        public int target;
        public string label;
        public string startLabel;
        public string endLabel;
        public bool isPractice;
        public bool useSubmit;
        public EFMatNumberlineTimingConfig timingConfig;
    }
}
