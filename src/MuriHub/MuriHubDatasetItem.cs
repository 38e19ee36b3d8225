namespace MuriHub
{
    /*
        MuriHubDatasetItem is a single data entry from the dataset.
    */
    ///
    /// <summary>
    /// MuriHubDatasetItem wraps trial data (not read only!)
    /// </summary>
    public class MuriHubDatasetItem
    {
        /// <summary>
        /// Fields are filled from the JSON keys of the same name by MuriHubDatasetConfigLoader.
        /// </summary>
        public string cue;
        public string category;
        public string probe;
        public string task;
        public string responseTyp;
        public string sceneItemMemory;
        public string faceItemMemory;
        public string responseLevel;
        public string inputGateSwitch;
        public string outputGateSwitch;
        public string responseSwitch;
        /// <summary>
        /// A value of 0 marks a trial with no expected response, and both buttons then get the "NA"
        /// label.
        /// </summary>
        public int correctResponse;
        //timing params:

        public float itiDurationSec = 1;
        /// <summary>
        /// These defaults are always overwritten by the data source's timing config after loading.
        /// </summary>
        public float stimDisplayTime = 2;
        public float trialTimoutTime = 10;
    }
}
