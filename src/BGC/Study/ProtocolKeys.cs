namespace BGC.Study;

/// <summary>
/// Rules on the names used in protocol files.
/// </summary>
public static class ProtocolKeys
{
    public static class SequenceElement
    {
        /// <summary>
        /// Only a session can end a sequence; a lockout after the last session holds back nothing.
        /// </summary>
        public static bool CanTypeBeFinal(string type)
        {
            return type == nameof(SequenceType.Session);
        }
    }
}
