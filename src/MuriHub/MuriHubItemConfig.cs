namespace MuriHub
{
    using UnityEngine;

    /*
        - ItemConfig is the storage for per-trial, per-frame modifiable parameters. That means "interesting" things.
        - For example; the IDs of the trials' stimuli, and the "gold standard" correct responses.
    */
    ///
    /// <summary>
    /// MuriHubItemConfig is the storage for per-trial, per-frame modifiable parameters that will be used to configure stimulus and response.
    /// </summary>
    public class MuriHubItemConfig
    {
        /// <summary>
        /// The same instance serves as both stimulus and response config and is changed in place
        /// every trial.
        /// </summary>
        public Sprite image;
        public Color outlineColor;
        public string choiceA;
        public string choiceB;
        /// <summary>
        /// True when correctResponse is 0.
        /// </summary>
        public bool isNoResponse;

        public float stimDisplayTime = 2;
        public float trialTimoutTime = 10;
    }
}
