using NewMuri;

namespace NewVelveTor
{
    /// <summary>
    /// The two response buttons: buttonA answers 1, buttonB answers 2.
    /// </summary>
    public class VelveTorResponseViewElements : SequenceButtonsResponseViewElements
    {
    }
}
