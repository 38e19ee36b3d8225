/*
 * Sets up the answer responder for the quiz: it always allows a timeout, takes the timeout length
 * from the timing config, and adds the response time to its output. On timeout, the response view
 * is told to handle it.
 */
using UnityEngine;
using BGC.Audio;
using BGC.UI.Panels;
using TaskPattern;

namespace CoreKnowledgeBuilder {
    public class CoreKnowledgeBuilderResponderConfig : GeneralTaskResponderConfig {
        public CoreKnowledgeBuilderTimingConfig timingConfig;
    }

    public class CoreKnowledgeBuilderResponderOutput : GeneralTaskResponderOutput {
        public double responseTime;
    }

	public class CoreKnowledgeBuilderResponder : GeneralTaskResponder {

        private CoreKnowledgeBuilderResponderConfig _config {
            get {
                return Config as CoreKnowledgeBuilderResponderConfig;
            }
        }

        protected override bool CanTimeout() { return true;}
		/// <summary>
		/// Falls back to 15 seconds when Config isn't a CoreKnowledgeBuilderResponderConfig.
		/// </summary>
		protected override float TimeoutDurationInSeconds() { 
            if (this._config != null) {
                return this._config.timingConfig.trialTimeoutTime;
            }
            return 15;
        }
        protected override void OnTimeout () {
            (TaskView as CoreKnowledgeBuilderResponseView)?.HandleTimeout();
        }

        protected override void DoFinishBegin () {
            base.DoFinishBegin();
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }


		protected override ITaskResponderOutput ConstructOutput(ITaskView sender) {
			var taskView = sender as CoreKnowledgeBuilderResponseView;
			var output = ConstructBaseOutput<CoreKnowledgeBuilderResponderOutput>(sender);
			// -1 marks no response; CoreKnowledgeBuilderTask.EvaluateTrial reads any negative time
			// as a timeout.
			output.responseTime = this._noResponseTimeout ? -1 : taskView.ResponseTime;
			return output;
		}
    }
}
