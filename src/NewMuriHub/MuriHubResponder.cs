/*
 * Response timing for a trial. It always allows a timeout, takes the timeout length in seconds
 * from the timing config, and reports whether the trial timed out.
 */
using CoreTP;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubResponder: GeneralTaskResponder
    {
        MuriHubResponderConfig _config => Config as MuriHubResponderConfig;

        protected override bool CanTimeout()
        {
            return true;
        }

        protected override float TimeoutDurationInSeconds()
        {
            // When no MuriHubResponderConfig is set, the timeout falls back to 15 seconds.
            if (_config == null)
            {
                return 15;
            }

            return _config.timingConfig.trialTimoutTime;
        }

        protected override void DoFinishBegin()
        {
            // The base finish runs first, and then the response view is told that startup is done.
            base.DoFinishBegin();
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            return new MuriHubResponderOutput()
            {
                startTime = _startTime,
                elapsedTime = _elapsedTime,
                timedOut = _noResponseTimeout
            };
        }
    }
}
