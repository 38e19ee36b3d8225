/*
 * Sets the training name of the end-of-run feedback to NBack.
 */
namespace DorbeDex.Feedback
{
    public class NBackFeedback : EndTrainingRunFeedback
    {
        protected override void SetTrainingName()
        {
            trainingName = "NBack";
        }
    }
}
