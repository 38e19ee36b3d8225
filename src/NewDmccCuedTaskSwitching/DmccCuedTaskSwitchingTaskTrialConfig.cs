using CoreSequence;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// What the trial sequences need: the timing, and the trial's one correct response (1 for the
  /// first button, 2 for the second), or CorrectTimeOut when no response is the right answer (a
  /// correct value of 0 or less).
  /// </summary>
  public class DmccCuedTaskSwitchingTaskTrialConfig : GeneralTaskTrialConfig, ISingleCorrectResponseProvider<int>
  {
    public DmccCuedTaskSwitchingTimingConfig timingConfig;
    public int CorrectResponse { get; set; }
    public bool CorrectTimeOut { get; set; }
  }
}
