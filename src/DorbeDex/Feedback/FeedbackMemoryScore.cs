/*
 * Holds a single float score, which is zero when constructed without an argument.
 */
using ActivityUx;
using JetBrains.Annotations;
using UnityEngine;


namespace DorbeDex.Feedback
{
    public class FeedbackMemoryScore
    {
        public float score;
        public FeedbackMemoryScore(float f = 0f)
        {
            this.score = f;
        }
    }
}
