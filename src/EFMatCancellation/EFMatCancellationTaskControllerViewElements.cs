namespace EFMatCancellation
{
    /// <summary>
    /// The cancellation scene's view elements, as its panel hands them to the bootstrapper. The
    /// task's screens are not in this fragment, so it names none.
    /// </summary>
    public class EFMatCancellationTaskControllerViewElements : GeneralTaskControllerViewElements
    {
    }
}
