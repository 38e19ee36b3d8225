using LightJson;
using TaskPattern;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// One tap of the trail: the node due and the node tapped (with their places in degrees of
    /// visual angle), whether it was the one due, the seconds since the previous tap (or since the
    /// trail was shown) and since the trail was shown, and the errors so far.
    /// </summary>
    public class XRPsysTrailMakingTrialResult : GeneralTaskTrialResult
    {
        public string gridSet;
        public string target;
        public float targetX;
        public float targetY;
        public string tapped;
        public float tappedX;
        public float tappedY;
        public double tapTime;
        public double trailTime;
        public int errors;

        public JsonObject ToLogObject() => new JsonObject
        {
            { "GridSet", gridSet },
            { "Target", target },
            { "TargetX", targetX },
            { "TargetY", targetY },
            { "Tapped", tapped },
            { "TappedX", tappedX },
            { "TappedY", tappedY },
            { "IsCorrect", isCorrect },
            { "TapTime", tapTime },
            { "TrailTime", trailTime },
            { "Errors", errors }
        };
    }
}
