using EFMat;
using LightJson;
using TaskPattern;

namespace Mot
{
    /// <summary>
    /// Writes a MOT phase's trials to its general log: a Start row, one row per trial (the targets,
    /// the probe, the answer, correctness and times) and an End row.
    /// </summary>
    public class MotTrialLogger : EFMatTrialLogger
    {
        private int _trialNumber;

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (MotTaskTrialResult)taskTrialResult;
            LogTrial(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", _trialNumber++ },
                { "NumTargets", result.trial.difficulty },
                { "Targets", string.Join(",", result.trial.targets) },
                { "Probe", result.trial.probe },
                { "ProbeIsTarget", result.trial.probeIsTarget },
                { "ProbeX", result.probePosition.x },
                { "ProbeY", result.probePosition.y },
                { "AnsweredTarget", result.timedOut ? JsonValue.Null : (JsonValue)result.answeredTarget },
                { "IsCorrect", result.isCorrect },
                { "PresentationTime", result.presentationTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", result.reactionTime },
                { "IsNoResponse", result.timedOut }
            });
        }
    }
}
