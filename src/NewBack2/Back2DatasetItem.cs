/*
 * One Back2 trial: descriptive fields read from JSON, the expected response, and timing values
 * that the data source overwrites from its timing config.
 */
using UnityEngine;

namespace NewBack2
{
    public class Back2DatasetItem
    {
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
        /// A negative value means any response counts as correct; exactly -1 also gives both
        /// buttons NA labels.
        /// </summary>
        public int correctResponse;

        public float itiDurationSec = 1f;
        public float stimDisplayTime = 2f;
        public float responseTimoutTime = 8f;
        public float noResponseRequiredTimeoutTime = 5f;
    }
}
