using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.TaskTimeConstraintOptions
{
    /// <summary>
    /// No time limit: the task runs until its trials end.
    /// </summary>
    [PropertyChoiceTitle("No Time Constraint", "NoTaskTimeConstraint")]
    public class NoTaskTimeConstraintOption : SimpleStimulusResponseTaskTimeConstraintOptionsBase
    {
    }
}
