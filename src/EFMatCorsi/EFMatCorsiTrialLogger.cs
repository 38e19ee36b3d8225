using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Writes a Corsi phase's trials to its general log: a Start row, one row per trial (length,
    /// sequence, taps, correct positions, correctness and times) and an End row.
    /// </summary>
    public class EFMatCorsiTrialLogger : EFMatTrialLogger
    {
        private EFMatCorsiItemConfigurator _itemConfigurator;

        public void SetItemConfigurator(EFMatCorsiItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatCorsiTaskTrialResult)taskTrialResult;
            LogTrial(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", _itemConfigurator?.TrialIndex ?? -1 },
                { "Length", result.sequence.Count },
                { "Sequence", string.Join(",", result.sequence) },
                { "Taps", string.Join(",", result.taps) },
                { "CorrectPositions", result.numCorrectPositions },
                { "IsCorrect", result.isCorrect },
                { "PresentationTime", result.presentationTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", includeFeedbackTimeInReactionTime && !result.timedOut ? Epoch.Time : result.responseTime },
                { "ReactionTime", result.reactionTime },
                { "IsNoResponse", result.timedOut }
            });
        }
    }
}
