namespace SimpleStimulusResponse.Task.Controller
{
    /// <summary>
    /// The simple stimulus-response scene's view.
    /// </summary>
    public class SimpleStimulusResponseTaskControllerViewElements : GeneralTaskControllerViewElements
    {
    }
}
