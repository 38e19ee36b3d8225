using NewMuri;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// The two answer buttons, driven by the trial sequence: 1 for buttonA (vowel/even), 2 for
  /// buttonB (consonant/odd).
  /// </summary>
  public class DmccCuedTaskSwitchingResponseView : SequenceButtonsResponseView
  {
    private DmccCuedTaskSwitchingResponseViewConfig _config => Config as DmccCuedTaskSwitchingResponseViewConfig;

    protected override GeneralTaskResponseKeyboardInputConfig KeyboardInputConfig => _config.keyboardInputConfig;

    protected override void SetupButtons()
    {
      ButtonElements.buttonA.labelText.text = _config.itemConfig.button1Label;
      ButtonElements.buttonB.labelText.text = _config.itemConfig.button2Label;
    }
  }
}
