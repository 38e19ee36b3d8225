using EFMat;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Trial counts of one run: the probe answers (correct, incorrect, none) and the cue answers.
    /// </summary>
    public class DmccAxCptAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;

        public int totalCueCorrect;
        public int totalCueIncorrect;
        public int totalCueNoResponse;
    }
}
