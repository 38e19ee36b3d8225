/*
 * Plain data classes for one trial: its stimuli, responses, colours, inter-trial duration and the
 * index of the correct response. Stimuli and responses carry delay-and-duration timing.
 */
using System.Collections.Generic;
using NewMuriMulti;

namespace MuriMulti
{
    public class MuriMultiDatasetItem {
        /// <summary>
        /// The data source overwrites this with the timing config's value for the main and practice
        /// datasets.
        /// </summary>
        public float itiDuration;
        public string stimA;
        public string stimB;
        public string probe;
        public List<MuriMultiStimulusItem> stimulusItems;
        public List<MurMultiResponseItem> responseItems;
        public Dictionary<string,UnityEngine.Color> colorDictionary;
        /// <summary>
        /// The evaluator compares the selected response index against this value.
        /// </summary>
        public int correct; // index of the correct response

    }

    public class MuriMultiStimulusItem {
        public string slotName;
        public string shapeName;
        public string colorName;
        public string orientationName;
        public string edgeName;
        public string label;
        public string topLabel;
        public string bottomLabel;
        public string bottomLabelColor;
        public ElementTiming fixationTiming;
    }


    public class MurMultiResponseItem {        
        public string state;
        public string imageName;
        public string label;
        public ElementTiming timing;

        public string position;
    }

    public class ElementTiming {
        public float delay;
        public float duration;
    }

}
