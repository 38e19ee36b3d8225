/*
 * Two integers and a slider value for FeedbackProgressView.
 */
using ActivityUx;

namespace DorbeDex.Feedback
{
    public class ProgressPresentationProperties : IActivityPresentationProperties
    {
        public int num1 { get; set; }
        public int num2 { get; set; }

        public float progress;
    }
}
