namespace PolyRules
{
    /// <summary>
    /// The outline of a shape. The order matters: random shapes are drawn from the first eight.
    /// </summary>
    public enum PolyRulesShape
    {
        Triangle,
        Square,
        Pentagon,
        Hexagon,
        Septagon,
        Octagon,
        Alien,
        Circle,
        Diamond
    }
}
