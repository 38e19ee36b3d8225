namespace SOM.MART
{
    /// <summary>
    /// Counts the MART trials.
    /// </summary>
    public class MARTTaskAccumulator : SOM.Core.SomTaskAccumulator
    {
    }
}
