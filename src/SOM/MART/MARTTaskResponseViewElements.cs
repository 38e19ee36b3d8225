namespace SOM.MART
{
    /// <summary>
    /// No members; the MART taps come from the game scene.
    /// </summary>
    public class MARTTaskResponseViewElements : TaskPattern.GeneralTaskResponseViewElements
    {
    }
}
