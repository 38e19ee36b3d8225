using NewMuri;

namespace NewLanneVo
{
    /// <summary>
    /// The two response buttons: buttonA answers 1, buttonB answers 2.
    /// </summary>
    public class LanneVoResponseViewElements : SequenceButtonsResponseViewElements
    {
    }
}
