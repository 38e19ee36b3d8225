namespace SOM.Listening
{
    /// <summary>
    /// Counts the Listening trials.
    /// </summary>
    public class SOMListeningTaskAccumulator : SOM.Core.SomTaskAccumulator
    {
    }
}
