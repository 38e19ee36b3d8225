/*
 * One trial's data: the fields parsed from JSON, the timing stamped on by
 * DmccAxCptDataSource.ApplyTiming, the fixed button labels, and the element configs whose presence
 * sets UsesElements in the trial config.
 */
using System.Collections.Generic;
using LightJson;
using UnityEngine;
using NewDmccAxCpt;


namespace DmccAxCpt {
    public class DmccAxCptDatasetItem
    {

        public string condition;
        public string cue;
        public int cueCorrectResponse;
        public string probe;
        public string borderColorString;
        public Color borderColorObject;
        public string trialType;
        public string bcPosition;
        /// <summary>
        /// Compared with the selected response index by DmccAxCptTrialEvaluator.
        /// </summary>
        public int correct;
        
        
        public float cueDuration;
        public float delayDuration;
        public float borderDuration;
        public float probeDuration;
        public float itiDuration;
        public float response1Timeout;
        public float response2Timeout;


        public string button1Label;
        public string button2Label;
        
        public List<JsonObject> trialElements { get; set; }
        /// <summary>
        /// False both for a null list and for an empty one.
        /// </summary>
        public bool HasTrialElements => trialElements != null && trialElements.Count > 0;
    }
}
