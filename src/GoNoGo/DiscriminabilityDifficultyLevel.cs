namespace GoNoGo
{
    /// <summary>
    /// How easy the navigation cues are to see at one difficulty level: the opacity of the lane
    /// arrows (1 fully visible).
    /// </summary>
    public class DiscriminabilityDifficultyLevel
    {
        public int Level;
        public float LaneArrowsAlpha;
    }
}
