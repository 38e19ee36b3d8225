namespace Ufov
{
    /// <summary>
    /// The response view of the practice and remedial rounds; they take answers as the assessment
    /// does.
    /// </summary>
    public class UfovPracticeResponseView : UfovResponseView
    {
    }
}
