using EFMat;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Builds the new (mock-trial) Corsi tutorial: the mock-trial activity shows its info view and
    /// plays the scene's tutorial script on the board (EFMatCorsiMockTrialTutorialActivityView);
    /// it ends with the script. Nothing is scored or logged.
    /// </summary>
    public class EFMatCorsiNewTutorialTaskBuilder : EFMatCorsiBaseTaskBuilder
    {
        public override GeneralTask BuildTask()
        {
            return new EFMatMockTrialTutorialTask
            {
                ActivityProvider = new EFMatCorsiMockTrialActivityProvider { board = _viewElements.taskViewElements },
                ActivityConfig = new MockTrialActivityConfig { viewElements = _viewElements.mockTrialActivityViewElements }
            };
        }
    }
}
