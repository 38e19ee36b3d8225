using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// The trial's cue and probe, with their colours, for the stimulus view.
  /// </summary>
  public class DmccCuedTaskSwitchingStimulusViewConfig : ITaskViewConfig
  {
    public DmccCuedTaskSwitchingItemConfig itemConfig;
  }
}
