/*
 * Tutorial variant of the task builder: it returns null in place of an intro activity and uses a
 * tutorial trial sequence controller bound to the PolyRulesTaskStageInfo context id.
 */
using System.Security.Policy;
using TaskPattern;
using Stimuli;
using UnityEngine;
using UnityEngine.Serialization;

namespace PolyRules
{
    public class PolyRulesTutorialTaskBuilder : PolyRulesTaskBuilder
    {
        protected override ITaskActivity UseTaskIntro()
        {
            return null;
        }

        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new PolyRulesTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<PolyRulesTaskStageInfo>());
        }
    }    
}
