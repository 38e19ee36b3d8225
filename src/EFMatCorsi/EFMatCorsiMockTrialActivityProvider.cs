using EFMat;

namespace EFMatCorsi
{
    /// <summary>
    /// Supplies the Corsi mock-trial tutorial activity on the board, creating it only once.
    /// </summary>
    public class EFMatCorsiMockTrialActivityProvider : MockTrialActivityProvider
    {
        public EFMatCorsiTaskViewElements board;

        protected override void CreateActivity()
        {
            Activity ??= new EFMatCorsiMockTrialTutorialActivity { board = board };
        }
    }
}
