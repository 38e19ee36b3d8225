namespace MuriHub
{
    using TaskPattern;
    using UnityEngine;

    /// <summary>
    /// <c>MuriHubTimingConfig</c> refers to a config in the structure of the dataset. Original timing pattern for each event in a trial is for illustration only.
    /// </summary>
    public class MuriHubTimingConfig : GeneralTaskTimingConfig
    {
        /// <summary>
        /// Copied onto every dataset item by MuriHubDataSource, overriding item defaults; all
        /// values are in seconds.
        /// </summary>
        public float itiDurationSec = 1;
        public float stimDisplayTime = 2;
        public float trialTimoutTime = 10;
    }
}
