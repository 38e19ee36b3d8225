using LightJson;
using TaskPattern;

namespace XRPsysPerimetry
{
    /// <summary>
    /// One stimulus: its location (index, and place in degrees from the fixation point), its
    /// luminance and step in the list, the eye tested and the canvas, whether it was seen, and the
    /// reaction time in ms from its onset (-1 when not seen). It is also the feedback shown.
    /// </summary>
    public class XRPsysPerimetryTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public int location;
        public float x;
        public float y;
        public float luminance;
        public int luminanceStep;
        public string eye;
        public string canvas;
        public bool seen;
        public double reactionTime;
        public float interTrialInterval;

        public JsonObject ToLogObject() => new JsonObject
        {
            { "Location", location },
            { "X", x },
            { "Y", y },
            { "Luminance", luminance },
            { "LuminanceStep", luminanceStep },
            { "Eye", eye },
            { "Canvas", canvas },
            { "Seen", seen },
            { "ReactionTime", reactionTime },
            { "InterTrialInterval", interTrialInterval }
        };
    }
}
