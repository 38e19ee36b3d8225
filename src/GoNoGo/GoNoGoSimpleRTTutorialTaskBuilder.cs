namespace GoNoGo
{
    /// <summary>
    /// The simple reaction-time tutorial round: the GoNoGo tutorial sequences.
    /// </summary>
    public class GoNoGoSimpleRTTutorialTaskBuilder : GoNoGoTutorialTaskBuilder
    {
    }
}
