using System;
using BGC.Parameters;

namespace Stimuli.PL
{
    /// <summary>
    /// A PL assessment; its settings and tasks are not in the build.
    /// </summary>
    public class PLAssessmentInfo
    {
        public string Name => throw new NotSupportedException("PLAssessmentInfo");
        public PLTaskType TaskType => throw new NotSupportedException("PLAssessmentInfo");
        public IPropertyGroup PLTaskConfiguration => throw new NotSupportedException("PLAssessmentInfo");
        public IPLTestingFeatures PLTestingFeatures => throw new NotSupportedException("PLAssessmentInfo");
    }
}
