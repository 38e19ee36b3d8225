using System;
using System.Collections.Generic;
using KDictionary;
using UnityEngine;

namespace NewDmccStroop
{
    /// <summary>
    /// An asset that maps the colour names of the trial file to ink colours and lists the colours
    /// the response buttons stand for, in button order.
    /// </summary>
    [CreateAssetMenu(fileName = "DmccStroop", menuName = "Assessment Assets/NewMuri/Stroop Stimulus Set", order = 1)]
    public class DmccStroopStimulusSet : ScriptableObject
    {
        public string key;

        [Split(30f, 70f)]
        public KeyedColors colors;

        /// <summary>
        /// Colour names of buttons A, B, C and D, e.g. "red"; a button past the list is hidden.
        /// </summary>
        public List<string> responseColors;

        [Serializable]
        public class KeyedColors : KDictionary<string, Color> { }

        /// <summary>
        /// The ink colour named by a trial; the name must be a key here.
        /// </summary>
        public Color GetColor(string name)
        {
            return colors[name];
        }
    }
}
