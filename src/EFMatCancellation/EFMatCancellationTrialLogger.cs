using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// Writes a cancellation phase's rows to its general log: a Start row, one row per trial (the
    /// cells, the pictures, the taps and the row's score) and an End row.
    /// </summary>
    public class EFMatCancellationTrialLogger : EFMatTrialLogger
    {
        public EFMatCancellationItemConfigurator itemConfigurator;

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatCancellationTaskTrialResult)taskTrialResult;
            LogTrial(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", itemConfigurator.TrialIndex },
                { "Row", string.Join(",", result.cells) },
                { "Pictures", string.Join(",", result.cells.ConvertAll(v => itemConfigurator.RowPictures[EFMatCancellationTrialConfig.PictureIndex(v)])) },
                { "Taps", string.Join(",", result.taps) },
                { "Hits", result.hits },
                { "Misses", result.misses },
                { "FalseAlarms", result.falseAlarms },
                { "CorrectRejections", result.correctRejections },
                { "IsPerfect", result.isCorrect },
                { "PresentationTime", result.presentationTime },
                { "IsNoResponse", result.timedOut }
            });
        }
    }
}
