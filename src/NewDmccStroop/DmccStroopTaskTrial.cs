using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// The Stroop trial: the colour word, then the colour buttons until an answer or the timeout.
    /// </summary>
    public class DmccStroopTaskTrial : GeneralTaskTrial
    {
    }
}
