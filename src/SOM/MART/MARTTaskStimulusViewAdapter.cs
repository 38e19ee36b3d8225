namespace SOM.MART
{
    /// <summary>
    /// MART's stimulus view raises the same game-scene events as SMET's.
    /// </summary>
    public class MARTTaskStimulusViewAdapter : SOM.SMET.SMETTaskStimulusViewAdapter
    {
    }
}
