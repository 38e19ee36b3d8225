/*
 * Carries a trial's correctness, timeout flag and timing settings to the feedback step.
 */
using TaskPattern;

namespace NewMuriMulti
{
public class MuriMultiFeedbackProperties : TaskPattern.ITaskTrialFeedbackProperties
{
  public bool isCorrect;
  public bool isTimeout;
  public MuriMultiTimingConfig timingConfig;
}
}
