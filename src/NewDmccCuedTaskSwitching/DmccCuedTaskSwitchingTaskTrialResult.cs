using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// One trial's result. response is the answer, 1 for the first button (vowel/even) and 2 for the
  /// second (consonant/odd), or 0 on a timeout. Times are Epoch milliseconds (when the trial
  /// started, when the answer was asked for at probe onset and when it came); the HW times are
  /// seconds of the player's real-time clock. A missing time is -1.
  /// </summary>
  public class DmccCuedTaskSwitchingTaskTrialResult : GeneralTaskTrialResult
  {
    public double presentationTime;
    public double responseStartTime;
    public double responseStartTimeHW;
    public double responseTime;
    public double responseTimeHW;
    public int response;
  }
}
