namespace PolyRules
{
    /// <summary>
    /// Fill colours, in the order of the palette in PolyRulesColorExtensions; MAX has no palette
    /// entry and marks a colour given as a hex code.
    /// </summary>
    public enum PolyRulesColor
    {
        Pink,
        Purple,
        Violet,
        Blue,
        Cyan,
        Green,
        Yellow,
        Gold,
        Orange,
        Red,
        Black,
        White,
        Clear,
        LightendPurple,
        MAX
    }
}
