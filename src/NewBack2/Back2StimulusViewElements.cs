using NewMuri.Core;
using UnityEngine.UI;

namespace NewBack2
{
    /// <summary>
    /// The probe picture and the outline drawn around it in the cue's color.
    /// </summary>
    public class Back2StimulusViewElements : CoreStimulusViewElements
    {
        public Image outline;
        public Image image;
    }
}
