namespace RecollectSpan
{
    /// <summary>
    /// The Recollect span scene's view.
    /// </summary>
    public class RecollectSpanTaskControllerViewElements : GeneralTaskControllerViewElements
    {
    }
}
