namespace GoNoGo
{
    /// <summary>
    /// The simple reaction-time assessment round.
    /// </summary>
    public class GoNoGoSimpleRTTaskBuilder : GoNoGoTaskBuilder
    {
    }
}
