/*
 * One trial: the two word lists, the probe, the correct button index, the button labels, and the
 * timing fields the data source fills from its timing config.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NewDmccSternberg
{
    public class DmccSternbergDatasetItem
    {
        /// <summary>
        /// Compared by the evaluator with the selected button index.
        /// </summary>
        public int correct;
        public List<string> list1;
        public List<string> list2;
        public string probe;
        public string button1Label;
        public string button2Label;
        public float list1Duration;
        public float list2Duration;
        public float delay;
        public float probeDuration;
        public float iti;
    }
}
