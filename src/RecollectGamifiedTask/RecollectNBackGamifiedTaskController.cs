using CoreNBack;
using Stimuli;

namespace RecollectGamifiedTask
{
    /// <summary>
    /// The n-back task of the Recollect game: its trials run on the n-back views of the task scene
    /// while GameSceneManager holds the game scene; unless the stage is a tutorial, its collected
    /// items and highest level go to the progression's feedback before it is done.
    /// </summary>
    public class RecollectNBackGamifiedTaskController : CoreNBackTaskController
    {
        protected override void TasksDone()
        {
            RecollectProgressionFeedback.Show(_config.useProgressionFeedbackScreen, typeof(RecollectNBackGamifiedTaskStageInfo), taskOutput == null ? null : new ADHD.CoreNBack.CoreNBackTaskOutput
            {
                CorrectAndClickedCount = taskOutput.CorrectAndClickedCount,
                HighestDifficulty = taskOutput.HighestDifficulty
            }, ControllerDone);
        }
    }
}
