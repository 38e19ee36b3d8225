using SOM.Core;
using TaskPattern;

namespace SOM.SMET
{
    /// <summary>
    /// Scores a SMET answer: correct when the pick (same or different) matches the trial. The raw
    /// reaction time runs from when the answer could first be given; the adjusted one from the end
    /// of the music, so with early answers allowed an answer given while the music still played
    /// has a negative adjusted time (without them the two are equal). A timeout scores incorrect
    /// with both times -1.
    /// </summary>
    public class SMETTaskTrialEvaluator : ITrialEvaluator
    {
        public struct Evaluation
        {
            public bool isCorrect;
            public double rawReactionTime;
            public double adjustedReactionTime;
        }

        public Evaluation Evaluate(bool timedOut, SomSmetResponseOutput output, bool allowEarlyResponses)
        {
            if (timedOut || output == null || output.TimedOut)
            {
                return new Evaluation { isCorrect = false, rawReactionTime = -1, adjustedReactionTime = -1 };
            }
            double raw = output.ResponseTimeEpoch - output.StartTimeEpoch;
            return new Evaluation
            {
                isCorrect = output.selectedSame == output.correctAnswerIsSame,
                rawReactionTime = raw,
                adjustedReactionTime = allowEarlyResponses ? output.ResponseTimeEpoch - output.stimulusEndTimeEpoch : raw
            };
        }
    }
}
