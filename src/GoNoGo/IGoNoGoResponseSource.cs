namespace GoNoGo
{
    /// <summary>
    /// A response view that reports a collectible response, a navigation response, or both (the
    /// other null) when it ends a trial.
    /// </summary>
    public interface IGoNoGoResponseSource
    {
        GoNoGoCollectibleResponse GetCollectibleResponse();
        GoNoGoNavResponse GetNavResponse();
    }
}
