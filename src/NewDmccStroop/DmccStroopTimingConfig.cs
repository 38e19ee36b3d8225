using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Durations in seconds, copied onto every trial by the data source: how long the colour word
    /// stays on screen, the blank after the answer and the inter-trial interval. The inherited
    /// trialTimeoutTime is how long the colour buttons wait for an answer from the word's onset.
    /// </summary>
    public class DmccStroopTimingConfig : GeneralTaskTimingConfig
    {
        public float stimulusDuration = 2f;
        public float blankDuration = 0.25f;
        public float iti = 1f;
    }
}
