using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// Writes a PASAT phase's trials to its general log: a Start row, one row per trial (the two
    /// numbers, the right answer, the answer, correctness and times) and an End row.
    /// </summary>
    public class EFMatPasatTrialLogger : EFMatTrialLogger
    {
        public EFMatPasatItemConfigurator itemConfigurator;

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatPasatTaskTrialResult)taskTrialResult;
            LogTrial(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", itemConfigurator.TrialIndex },
                { "PreviousNumber", result.previous },
                { "HeardNumber", result.heard },
                { "CorrectAnswer", result.correctAnswer },
                { "Answer", result.answer },
                { "IsCorrect", result.isCorrect },
                { "PresentationTime", result.presentationTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", result.reactionTime },
                { "IsNoResponse", result.timedOut }
            });
        }
    }
}
