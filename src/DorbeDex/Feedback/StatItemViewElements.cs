/*
 * Inspector references for a stat item: background, front and back decoration groups, the value
 * label with per-variant colors, and the title label.
 */
using System.Collections.Generic;
using ActivityUx;
using TMPro;
using UnityEngine;


namespace DorbeDex.Feedback {
    
    public class StatItemViewElements : ActivityPresentationElements
    {
        public Transform background;
        
        // For decorating/variants: List of groups of rings, flowers, ivy, etc
        public Transform decorBack;
        /// <summary>
        /// Indexed by variant; StatItemView keeps only the matching entry active.
        /// </summary>
        public List<Transform> decorBackItems;
        public Transform decorFront;
        public List<Transform> decorFrontItems;
        
        // Stat
        public TMP_Text lblValue;
        public List<Color> lblValueColors;
        
        public TMP_Text lblTitle;
    }


}
