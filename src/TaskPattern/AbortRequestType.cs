namespace TaskPattern
{
    /// <summary>
    /// When an abort takes effect.
    /// </summary>
    public enum AbortRequestType
    {
        /// <summary>
        /// The running trial is stopped and the task ends at once.
        /// </summary>
        Immediately
    }
}
