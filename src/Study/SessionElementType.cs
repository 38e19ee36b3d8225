namespace Study
{
    /// <summary>
    /// The kinds of session element a protocol file names in an element's "Type"; SerializationManager
    /// maps each to its string. The first eight values run contiguously from Battery.
    /// </summary>
    public enum SessionElementType
    {
        Battery,
        Message,
        Script,
        End,
        Begin,
        ScriptedEnd,
        ScriptedBegin,
        MatML,

        /// <summary>
        /// The spelling the track hub uses for <see cref="Battery"/>; the same value.
        /// </summary>
        battery = Battery
    }
}
