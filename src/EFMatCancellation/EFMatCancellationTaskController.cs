using System.Linq;
using EFMat;

namespace EFMatCancellation
{
    /// <summary>
    /// Runs the cancellation phases (EFMatCancellationTasks) as a task runner, so a remedial round
    /// runs only after a failed practice. At the end it reports the assessments' totals to the
    /// stage through the config's notifyStats (see EFMatCancellationAccumulatorOutput).
    /// </summary>
    public class EFMatCancellationTaskController : EFMatGeneralTaskController
    {
        protected EFMatCancellationTaskControllerConfig _config => Config as EFMatCancellationTaskControllerConfig;

        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void BuildTasks()
        {
            Tasks = new EFMatCancellationTasks
            {
                TaskConfig = _config.taskConfig,
                ViewElements = _config.viewElements
            };
            Tasks.BuildTasks();
        }

        protected override void AllTasksDone()
        {
            var outputs = ((EFMatCancellationTasks)Tasks).AssessmentTasks
                .Select(task => task.TaskAccumulator.Output() as EFMatCancellationAccumulatorOutput)
                .Where(output => output != null).ToList();
            var total = new EFMatCancellationAccumulatorOutput
            {
                hits = outputs.Sum(o => o.hits),
                misses = outputs.Sum(o => o.misses),
                falseAlarms = outputs.Sum(o => o.falseAlarms),
                correctRejections = outputs.Sum(o => o.correctRejections),
                perfectRows = outputs.Sum(o => o.perfectRows)
            };
            _config.taskConfig.notifyStats?.Invoke(total.hits, total.misses, total.falseAlarms, total.correctRejections,
                total.HitAccuracy, total.ConcentrationPerformance, total.TotalPerformance, total.perfectRows);
            base.AllTasksDone();
        }
    }
}
