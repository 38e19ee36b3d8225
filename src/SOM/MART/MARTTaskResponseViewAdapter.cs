namespace SOM.MART
{
    /// <summary>
    /// MART's answer comes from the game scene through the same SOM callback as SMET's.
    /// </summary>
    public class MARTTaskResponseViewAdapter : SOM.SMET.SMETTaskResponseViewAdapter
    {
    }
}
