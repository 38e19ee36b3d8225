namespace Stimuli.PL
{
    /// <summary>
    /// The PL task kinds the screen hub routes a PL assessment by.
    /// </summary>
    public enum PLTaskType { ABTask, YesNoTask, PeripheryTask, TLTask, LandoltCTask }
}
