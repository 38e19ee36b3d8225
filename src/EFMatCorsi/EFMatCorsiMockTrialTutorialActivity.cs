using EFMat;

namespace EFMatCorsi
{
    /// <summary>
    /// The Corsi mock-trial tutorial: its view plays the script on the board and ends with it.
    /// </summary>
    public class EFMatCorsiMockTrialTutorialActivity : MockTrialActivity
    {
        public EFMatCorsiTaskViewElements board;

        protected override void CreateView()
        {
            View ??= new EFMatCorsiMockTrialTutorialActivityView { board = board };
        }
    }
}
