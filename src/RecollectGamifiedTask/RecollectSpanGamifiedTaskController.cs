using RecollectSpan;
using Stimuli;

namespace RecollectGamifiedTask
{
    /// <summary>
    /// The span task of the Recollect game: its trials run on the span views of the task scene
    /// (the scene's own, where the bootstrapper's cast gives none) while GameSceneManager holds the
    /// game scene; unless the stage is a tutorial, its items and highest level go to the
    /// progression's feedback before it is done.
    /// </summary>
    public class RecollectSpanGamifiedTaskController : RecollectSpanTaskController
    {
        protected override RecollectSpanTaskControllerViewElements ViewElements()
        {
            return base.ViewElements() ?? UnityEngine.Object.FindObjectOfType<RecollectSpanTaskControllerViewElements>();
        }

        protected override void TasksDone()
        {
            RecollectProgressionFeedback.Show(_config.useProgressionFeedbackScreen, typeof(RecollectSpanGamifiedTaskStageInfo), taskOutput == null ? null : new ADHD.RecollectSpan.RecollectSpanTaskOutput
            {
                ItemsCollected = taskOutput.ItemsCollected,
                HighestDifficulty = taskOutput.HighestDifficulty
            }, ControllerDone);
        }
    }
}
