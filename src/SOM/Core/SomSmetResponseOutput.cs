namespace SOM.Core
{
    /// <summary>
    /// A SMET answer: whether "same" was picked, the trial's answer key, and when the music ends
    /// (or was to end, for an answer given while it played), in epoch milliseconds.
    /// </summary>
    public class SomSmetResponseOutput : ISomResponseOutput
    {
        public bool TimedOut { get; set; }
        public double StartTimeEpoch { get; set; }
        public double ResponseTimeEpoch { get; set; }

        public bool selectedSame;
        public bool correctAnswerIsSame;
        public double stimulusEndTimeEpoch;
    }
}
