using NewMuri;
using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// Waits for the response view's answer and times out after the timing config's
    /// responseTimeoutTime. The trials run through the trial sequence controller, which takes the
    /// responder's place whenever one is set.
    /// </summary>
    public class VelveTorResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout()
        {
            return true;
        }

        /// <summary>
        /// Without a squared timing config, the base timeout applies.
        /// </summary>
        protected override float TimeoutDurationInSeconds()
        {
            if (Config?.timingConfig is BaseSquaredTimingConfig timing)
            {
                return (float)timing.responseTimeoutTime;
            }
            return base.TimeoutDurationInSeconds();
        }
    }
}
