/*
 * Holds one trial: cue and probe contents, expected response indices for the cue and probe steps,
 * border colour, trial type and button labels. The timing fields are overwritten by
 * DmccAxCptDataSource.ApplyTiming from the timing config. HasTrialElements is true only when
 * trialElements is non-null and non-empty.
 */
using System.Collections.Generic;
using LightJson;
using UnityEngine;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt dataset item class.
    /// </summary>
    public class DmccAxCptDatasetItem
    {
        public string condition;
        
        public string cue;
        /// <summary>
        /// DmccAxCptTrialEvaluator.EvaluateCue compares the selected index with this value.
        /// </summary>
        public int cueCorrectResponse;

        public string probe;
        
        public string borderColorString;
        public Color borderColorObject;
        
        public string trialType;
        public string bcPosition;

        /// <summary>
        /// EvaluateProbe compares the selected index with this value.
        /// </summary>
        public int correct;
                
        public float cueDuration;
        public float delayDuration;
        public float borderDuration;
        public float probeDuration;
        public float itiDuration;
        
        public float response1Timeout;
        public float response2Timeout;
                
        public bool fixedStimDuration;
        
        public string button1Label;
        public string button2Label;
        
        /// <summary>
        /// Gets the trialelements.
        /// </summary>
        public List<JsonObject> trialElements { get; set; }
        /// <summary>
        /// Gets the value of has trial elements.
        /// </summary>
        public bool HasTrialElements => (trialElements != null && trialElements.Count > 0);
    }
}
