namespace ACT.WordList
{
    /// <summary>
    /// The order in which a word list presents its words; SerializationManager maps each to its
    /// string. The values run contiguously from Trial1.
    /// </summary>
    public enum WordOrderType
    {
        Trial1,
        Trial2,
        Trial3,
        Random,
        Custom
    }
}
