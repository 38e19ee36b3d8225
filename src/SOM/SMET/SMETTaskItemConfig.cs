using SOM.Core;

namespace SOM.SMET
{
    /// <summary>
    /// A SMET trial: its clip sets, the delays before the first and between them ("initialDelay",
    /// "betweenDelay", seconds), and whether they are the same ("same").
    /// </summary>
    public class SMETTaskItemConfig : SomTaskItemConfig
    {
        public float initialStimulusDelay;
        public float betweenStimulusDelay;
        public bool correctAnswerIsSame;
    }
}
