namespace CoreNBack
{
    /// <summary>
    /// The n-back scene's view.
    /// </summary>
    public class CoreNBackTaskControllerViewElements : GeneralTaskControllerViewElements
    {
    }
}
