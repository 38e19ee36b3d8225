using LightJson;
using Stimuli;
using XRPsysAcuity;

namespace XRPsys
{
    /// <summary>
    /// The acuity task: each trial shows the stimulus on a random side at the size and contrast
    /// its value sources give for the algorithm's level, with the stage's timings.
    /// </summary>
    public class XRPsysAcuityTaskController : XRPsysTaskController
    {
        protected override XRPsysTask CreateTask()
        {
            XRPsysAcuityTaskConfig config = ((XRPsysAcuityTaskControllerConfig)Config).taskConfig;
            int interTrialMS = XRPsysTimingConfig.ContextMS<XRPsysAcuityTaskStageInfo>("iTIDuration");
            return NewTask<XRPsysAcuityTaskStageInfo>("XRPsysAcuity", interTrialMS, interTrialMS, config.DifficultyAlgorithm, config.UseCorrectIncorrect,
                () => UnityEngine.Random.Range(0, 2), side => new JsonObject
                {
                    { "Size", config.SizeValueSource.Step() },
                    { "Contrast", config.ContrastValueSource.Step() }
                });
        }
    }
}
