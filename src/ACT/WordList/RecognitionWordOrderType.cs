namespace ACT.WordList
{
    /// <summary>
    /// The order in which a word list's recognition phase presents its words, in groups or not;
    /// SerializationManager maps each to its string. The values run contiguously from Standard.
    /// </summary>
    public enum RecognitionWordOrderType
    {
        Standard,
        RandomWithinGroups,
        RandomGroupOrder,
        RandomGroupOrderAndWithinGroups,
        RandomFull,
        Custom
    }
}
