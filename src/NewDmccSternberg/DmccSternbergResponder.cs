/*
 * Responder with a timeout that packs response timing into its output. The timeout length comes
 * from the config's timing, with 15 seconds used when no config is set. ConstructOutput reads the
 * response times from the view that sent the response. On a timeout, responseTime is -1.
 */
using TaskPattern;

namespace NewDmccSternberg {
	public class DmccSternbergResponder : GeneralTaskResponder {
        private DmccSternbergResponderConfig _config {
            get { return Config as DmccSternbergResponderConfig; }
        }

		protected override bool CanTimeout() {
			return true;
		}

		protected override float TimeoutDurationInSeconds() {
			if (_config == null){
				return 15f;
			}
			// Example: a trialTimeoutTime of 8 times out a trial after 8 seconds; a missing config
			// falls back to 15.
			return _config.timingConfig.trialTimeoutTime;
		}

        protected override void DoFinishBegin()
        {
            base.DoFinishBegin();
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender) {
			// The sender must implement IDmccSternbergResponderSource, because _sender is used
			// below without a null check.
			var _sender = sender as IDmccSternbergResponderSource;
			return new DmccSternbergResponderOutput {
				startTime = _startTime,
				responseTime = _noResponseTimeout ? -1.0 : _sender.GetResponseTime(),
				responseStartTime = _sender.GetResponseStartTime(),
				elapsedTime = _elapsedTime,
				timedOut = _noResponseTimeout
			};
        }
	}
}
