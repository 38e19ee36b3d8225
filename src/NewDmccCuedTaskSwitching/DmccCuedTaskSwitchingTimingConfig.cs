using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Phase durations in seconds, copied onto every trial by the data source: the inter-trial
  /// interval, the cue, the blank delay, the probe, the feedback and the answer window (responseTimeoutTime).
  /// With fixedStimDuration the probe always stays up for probeDuration and the trial then waits
  /// out the rest of responseTimeoutTime; without it the probe goes at the answer.
  /// </summary>
  public class DmccCuedTaskSwitchingTimingConfig : GeneralTaskTimingConfig
  {
    public float itiDuration = 1f;
    public float cueDuration = 1f;
    public float delayDuration = 1f;
    public float probeDuration = 2f;
    public float feedbackDuration = 0f;
    public float responseTimeoutTime = 2f;
    public bool fixedStimDuration;
  }
}
