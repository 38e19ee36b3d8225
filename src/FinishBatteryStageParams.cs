/// <summary>
/// What a battery stage's entry point reports when the stage ends: which component ended it, and
/// whether the battery is to be aborted rather than advanced.
/// </summary>
public class FinishBatteryStageParams
{
    public object Sender { get; set; }

    public bool IsAborting { get; set; }
}
