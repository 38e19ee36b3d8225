/*
 * Builds responder output for the Go/No-Go task by copying the collectible and navigation
 * responses from the view that raised the response. Timeouts are turned off here, so the output
 * comes only from the view.
 */
using BGC.Utility;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace GoNoGo {
    public class GoNoGoTaskResponder : GeneralTaskResponder {
        private GoNoGoTaskResponderConfig _config => Config as GoNoGoTaskResponderConfig;

        protected override bool CanTimeout() {
            return false;
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender) {
            // The sender must implement IGoNoGoResponseSource, or this cast throws.
            IGoNoGoResponseSource source = (IGoNoGoResponseSource)sender;

            var output = ConstructBaseOutput<GoNoGoTaskResponderOutput>(sender);
            output.CollectibleResponse = source.GetCollectibleResponse();
            output.NavResponse = source.GetNavResponse();
            return output;
        }
    }

    public class GoNoGoTaskResponderConfig : GeneralTaskResponderConfig {
    }

    public class GoNoGoTaskResponderOutput : GeneralTaskResponderOutput {
        public GoNoGoCollectibleResponse CollectibleResponse { get; set; }
        public GoNoGoNavResponse NavResponse { get; set; }
    }
}
