using BGC.Parameters;

namespace TaskCore
{
    /// <summary>
    /// A stage's extra reason to end a run that a difficulty algorithm drives, on top of the
    /// algorithm's own end; asked after every trial with the number of trials run.
    /// </summary>
    public interface IDifficultyAlgorithmAdditionalTermination : IPropertyGroup
    {
        bool ShouldTerminate(int trialsRun);
    }
}
