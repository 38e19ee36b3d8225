using System;
using System.Collections.Generic;
using CoreSequence;

namespace GoNoGo
{
    /// <summary>
    /// The scripted GoNoGo tutorial's trial sequences. The tutorial script and its steps are not
    /// part of this build, so the controller cannot be made.
    /// </summary>
    public class GoNoGoTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        public GoNoGoTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
            throw new NotSupportedException(nameof(GoNoGoTutorialTrialSequenceController));
        }

        protected override List<ITrialSequence> BuildSequences() => throw new NotSupportedException(nameof(GoNoGoTutorialTrialSequenceController));

        protected override ITrialSequenceOutput ConstructOutput() => throw new NotSupportedException(nameof(GoNoGoTutorialTrialSequenceController));
    }
}
