using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Writes a number-line phase's trials to its general log: a Start row, one row per trial (the
    /// target, the answer, the error, correctness and times) and an End row.
    /// </summary>
    public class EFMatNumberLineTrialLogger : EFMatTrialLogger
    {
        public EFMatNumberLineItemConfigurator itemConfigurator;

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatNumberLineTaskTrialResult)taskTrialResult;
            LogTrial(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", itemConfigurator.TrialIndex },
                { "NumberSet", itemConfigurator.numberSet.ToString() },
                { "Target", result.label },
                { "TargetTick", result.target },
                { "Answer", result.answerLabel },
                { "AnswerTick", result.answer },
                { "Error", result.error },
                { "IsCorrect", result.isCorrect },
                { "PresentationTime", result.presentationTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", result.reactionTime },
                { "IsNoResponse", result.timedOut }
            });
        }
    }
}
