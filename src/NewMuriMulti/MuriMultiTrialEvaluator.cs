/*
 * Marks a trial correct when the selected index equals the item's correct field. For example, 2
 * against 2 is true.
 */
using UnityEngine;
using TaskPattern;
namespace NewMuriMulti
{
public class MuriMultiTrialEvaluator : TaskPattern.ITrialEvaluator 
{
  public bool Evaluate(MuriMultiDatasetItem trialConfig, int selectedIndex)
  {
    return selectedIndex == trialConfig.correct;
  }
}
}
