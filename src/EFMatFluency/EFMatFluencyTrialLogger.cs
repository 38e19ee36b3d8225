using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Writes the fluency trials to their general log: a Start row, one row per trial (the
    /// equation, the right and the given answer, the keypad's digits, correctness and times) and an
    /// End row. The task hands over the item configurator before each trial's row.
    /// </summary>
    public class EFMatFluencyTrialLogger : EFMatTrialLogger
    {
        private EFMatFluencyItemConfigurator _itemConfigurator;

        public void SetItemConfig(EFMatFluencyItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatFluencyTaskTrialResult)taskTrialResult;
            LogTrial(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", _itemConfigurator?.trialIndex ?? -1 },
                { "Num1", result.num1 },
                { "Operation", result.operationSymbol },
                { "Num2", result.num2 },
                { "CorrectAnswer", result.correctAnswer },
                { "SelectedAnswer", result.selectedAnswer },
                { "AnswerOptions", result.setOfAnswerOptions },
                { "IsCorrect", result.isCorrect },
                { "TrialStartTime", result.trialStartTime },
                { "PresentationTime", result.presentationTime },
                { "ResponseTime", includeFeedbackTimeInReactionTime && !result.timedOut ? Epoch.Time : result.responseTime },
                { "ReactionTime", result.reactionTime },
                { "IsNoResponse", result.timedOut }
            });
        }
    }
}
