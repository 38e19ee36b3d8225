namespace SkinningTask
{
    /// <summary>
    /// The skinning scene's view.
    /// </summary>
    public class SkinningTaskControllerViewElements : GeneralTaskControllerViewElements
    {
    }
}
