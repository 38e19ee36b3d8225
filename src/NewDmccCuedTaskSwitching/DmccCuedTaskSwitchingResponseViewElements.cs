using NewMuri;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// The two answer buttons: buttonA for vowel/even, buttonB for consonant/odd.
  /// </summary>
  public class DmccCuedTaskSwitchingResponseViewElements : SequenceButtonsResponseViewElements
  {
  }
}
