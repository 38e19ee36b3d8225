/*
 * References to the line graph, the no-data marker, the axis labels and the three value labels.
 */
using ActivityUx;
using UnityEngine;

namespace DorbeDex.Feedback
{
    public class StatGraphViewElements : ActivityPresentationElements
    {
        public StatLineGraph lineGraph;
        
        public Transform noDataAvailable;
        public Transform axisLabels;
        
        public TMPro.TMP_Text levelMaxLabel;
        public TMPro.TMP_Text sessionMaxLabel;
        public TMPro.TMP_Text graphLevelLabel;
    }
}
