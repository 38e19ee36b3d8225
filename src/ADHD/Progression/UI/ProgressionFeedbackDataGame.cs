namespace ADHD.Progression.UI
{
    /// <summary>
    /// The games whose stages give the ADHD progression feedback.
    /// </summary>
    public enum ProgressionFeedbackDataGame
    {
        NBack,
        Span,
        PolyRules,
        GoNoGo
    }
}
