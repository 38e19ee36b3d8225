/*
 * Draws a line graph of scores, with labels for the maximums and the latest value, or switches to
 * a no-data state. DrawGraph needs at least two values; with fewer, including null, it only
 * toggles the no-data visuals. DoTransIn passes null, so each transition in shows the no-data
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using ActivityUx;
using JetBrains.Annotations;
using UnityEngine;

namespace DorbeDex.Feedback
{
    public class StatGraphView : FeedbackStatView
    {
        AssessmentFeedbackModel _properties => PresentationProperties<AssessmentFeedbackModel>();
        StatGraphViewElements _elements => Elements<StatGraphViewElements>();
        
        /// <summary>
        /// Converts each int to a float and draws the result in the same way as DrawGraph.
        /// </summary>
        public void DrawGraphInt(int[] values, int max) 
            => DrawGraph(values.Select(x => (float) x).ToArray(), max );

        public void DrawGraph(float[] values, int max)
        {
            // If there is no data, validate and block instead of handling a graph update
            if (values == null || values.Length < 2) 
            { ShowNoData(); return; }

            _elements.lineGraph.DrawGraph(values);
            _elements.sessionMaxLabel.text = max.ToString();
            
            // Grab the highest level value
            float max1 = -1;
            // Starts at -1, so values that are all -1 or below leave max1 at -1 and the label
            // shows 0.
            foreach (var t in values) { if (max1 < t) { max1 = t; } }
            
            // For this laber, we need to add one to the highest level value
            _elements.levelMaxLabel.text = $"{Mathf.RoundToInt(max1 + 1)}";
            
            // Set the visuals for the last value
            _elements.graphLevelLabel.text = $"{Mathf.RoundToInt(values[values.Length -1])}";
            // Places the last-value label at the line's final dot and then shifts it 20 units to
            // the right on the x-axis.
            _elements.graphLevelLabel.transform.position = _elements.lineGraph.lastDot.position;
            _elements.graphLevelLabel.transform.position += new Vector3(20,0,0);
        }

        private void ShowNoData()
        {
            _elements.noDataAvailable.gameObject.SetActive(true);
            _elements.axisLabels.gameObject.SetActive(false);
            _elements.sessionMaxLabel.gameObject.SetActive(false);
            _elements.levelMaxLabel.gameObject.SetActive(false);
            _elements.graphLevelLabel.gameObject.SetActive(false);
        }

        private float[] ScoresToFloatArray(List<FeedbackMemoryScore> memoryScores)
        {
            // Returns null for a null or empty list, and DrawGraph treats null as no data.
            if (memoryScores == null) { return null; }
            if (memoryScores.Count < 1) { return null; }

            float[] arr = new float[memoryScores.Count];
            for (int i = 0; i < memoryScores.Count; i++)
            { arr[i] = memoryScores[i].score; }

            return arr;
        }
        
        protected override void DoTransIn([CanBeNull] ITransitionProperties properties)
        {
            DrawGraph(null, 0);
            TransInDone();
        }
    }
}
