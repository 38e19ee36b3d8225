namespace PolyRules
{
    /// <summary>
    /// Fill patterns, each the name of a material under Resources/PolyRules/Materials; random
    /// textures are drawn from the first thirteen.
    /// </summary>
    public enum PolyRulesTexture
    {
        None,
        Stripes,
        Dots,
        Checkers,
        Waves,
        Grid,
        Zigzag,
        Diagonal,
        Crosshatch,
        Bricks,
        Hexagons,
        Spiral,
        Noise
    }
}
