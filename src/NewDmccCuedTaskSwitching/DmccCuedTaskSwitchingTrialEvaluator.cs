/*
 * A trial is correct exactly when the selected index equals the trial's stored correct index.
 */
using TaskPattern;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingTrialEvaluator : ITrialEvaluator
  {
    public bool Evaluate(DmccCuedTaskSwitchingDatasetItem trialConfig, int selectedIndex)
    {
      return selectedIndex == trialConfig.correct;
    }
  }
}
