/*
 * One trial as parsed from JSON; the five duration fields come from the data source's timing
 * config rather than the file, and correct holds the expected button index.
 */
using NewDmccCuedTaskSwitching;
namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingDatasetItem
    {
        public string condition;
        public string cue;
        public string probe;
        public string trialType;
        public int correct;
        public string trialSwitch;
        public string cueColor;
        public string probeColor;
        public float cueDuration;
        public float delayDuration;
        public float feedbackDuration;
        public float probeDuration;
        public float itiDuration;
        public string button1Label;
        public string button2Label;
    }
}
