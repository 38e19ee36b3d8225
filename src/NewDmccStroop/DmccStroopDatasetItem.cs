/*
 * Plain data for one Stroop trial: condition labels, word and ink colour, the expected answer,
 * timing, and the stimulus and response elements. Stimulus, Responses and Flanker entries keep
 * colours and timing as strings. DisplayElement, ResponseItem and ResponseKey hold Unity Color,
 * KeyCode and numeric ElementTiming values instead.
 */
using System.Collections.Generic;
using UnityEngine;

using NewMuri;

namespace NewDmccStroop
{
    public class DmccStroopDatasetItem : IMuriDatasetItem
    {
        public string condition;
        public string trialType;
        public int trialN;
        public string trialSwitch;
        public string stimLabel;
        public string stimColor;
        /// <summary>
        /// DmccStroopTrialEvaluator compares this, ignoring case, with the colour string of the
        /// chosen response.
        /// </summary>
        public string correctColor;
        public int correct;
        public float stimulusDuration;
        public float iti;

        public float delay1Duration;
        /// <summary>
        /// Defaults to 0.25; the data source overwrites it with the configured timing for default,
        /// practice and remedial trials.
        /// </summary>
        public float blankDuration = 0.25f; // blank
        public float delay2Duration;

        public List<DisplayElement> stimulusElements;
        public List<ResponseItem> responseElements;

        public StimulusFlankers Flankers;
        public string BackgroundColor;
        public bool ShowBackground;
        public List<DmccStroopDataSetStimulusItem> Stimulus;
        /// <summary>
        /// Maps string keys to Unity Color values; KeyDict does the same for KeyCode.
        /// </summary>
        public Dictionary<string, UnityEngine.Color> ColorDict { get; set; }

        public List<DmccStroopDataSetResponseItem> Responses;

        public Dictionary<string, KeyCode> KeyDict { get; set; }
    }

    public class DmccStroopDataSetStimulusItem
    {
        public string Type;
        public string Label;
        public string Color;
        public string Background;

        public string Timing;
        public ElementTiming OptTiming;

        public List<Flanker> Before;
        public List<Flanker> After;
    }

    public class DisplayElement
    {
        public string Type;
        public string Label;
        public Color Color;
        public Color Background;
        public ElementTiming Timing;

    }

    public class StimulusFlankers
    {
        public List<DisplayElement> Before;
        public List<DisplayElement> After;
    }

    public class ElementTiming
    {
        public float delay;
        public float duration;

    }

    public class ResponseItem
    {
        public string Value;
        public string State;
        public ResponseKey responseKey;
        public DisplayElement Element;
    }

    public class ResponseKey
    {
        public KeyCode Key;
        public string Label;
    }
}
