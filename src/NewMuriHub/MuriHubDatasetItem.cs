/*
 * One trial: timing in seconds, whose defaults the data source overwrites, and string keys into
 * the stimulus set. correctResponse 0 means no response, 1 means non-match (button A) and 2 means
 * match (button B).
 */
namespace NewMuriHub
{
    public class MuriHubDatasetItem
    {
        public float itiDurationSec = 1f;
        public float stimDisplayTime = 2;
        public float trialTimoutTime = 10;
        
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
        public int correctResponse;
    }
}
