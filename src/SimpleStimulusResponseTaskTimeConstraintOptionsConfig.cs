/// <summary>
/// Plain holder passing one AssessmentTimer reference as a time-constraint option.
/// </summary>
public class SimpleStimulusResponseTaskTimeConstraintOptionsConfig
{
    public AssessmentTimer assessmentTimer;
}
