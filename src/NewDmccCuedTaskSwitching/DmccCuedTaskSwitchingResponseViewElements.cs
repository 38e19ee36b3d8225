using NewMuri;
using NewMuri.Core;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// The two answer buttons: buttonA for vowel/even, buttonB for consonant/odd.
  /// </summary>
  public class DmccCuedTaskSwitchingResponseViewElements : CoreResponseViewElements
  {
    public MuriButton buttonA;
    public MuriButton buttonB;
  }
}
