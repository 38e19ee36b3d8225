using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// The button labels of the trial and the keyboard settings for the response view.
  /// </summary>
  public class DmccCuedTaskSwitchingResponseViewConfig : ITaskViewConfig
  {
    public DmccCuedTaskSwitchingItemConfig itemConfig;
    public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
  }
}
