using NewMuri.Core;
using TMPro;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// The label that shows the cue ("Attend letter") and then the probe, each in its colour.
  /// </summary>
  public class DmccCuedTaskSwitchingStimulusViewElements : CoreStimulusViewElements
  {
    public TMP_Text label;
  }
}
