/*
 * Responder that always allows timeouts, taking the limit from the config's timing settings.
 */
using TaskPattern;
using UnityEngine;

namespace PolyRules
{
    public class PolyRulesTaskResponder : GeneralTaskResponder
    {
        private PolyRulesTaskResponderConfig _config => Config as PolyRulesTaskResponderConfig;

        protected override bool CanTimeout()
        {
            return true;
        }

        protected override float TimeoutDurationInSeconds()
        {
            // Falls back to 15 seconds when Config is missing or is not a
            // PolyRulesTaskResponderConfig.
            return _config?.timingConfig.trialTimeoutTime ?? 15;
        }
    }

    public class PolyRulesTaskResponderConfig : GeneralTaskResponderConfig
    {
    }
}
