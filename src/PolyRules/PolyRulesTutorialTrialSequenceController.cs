using System;
using System.Collections.Generic;
using CoreSequence;

namespace PolyRules
{
    /// <summary>
    /// The scripted PolyRules tutorial's trial sequences. The tutorial script and its steps are not
    /// part of this build, so the controller cannot be made.
    /// </summary>
    public class PolyRulesTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        public PolyRulesTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
            throw new NotSupportedException(nameof(PolyRulesTutorialTrialSequenceController));
        }

        protected override List<ITrialSequence> BuildSequences() => throw new NotSupportedException(nameof(PolyRulesTutorialTrialSequenceController));

        protected override ITrialSequenceOutput ConstructOutput() => throw new NotSupportedException(nameof(PolyRulesTutorialTrialSequenceController));
    }
}
