using System;
using BGC.UI.Panels;
using Stimuli.PL;

namespace PL
{
    /// <summary>
    /// Editor of a PL assessment; it is not in the build.
    /// </summary>
    public class PLAssessmentSettingsUI : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("PLAssessmentSettingsUI");
        public override void FocusLost() => throw new NotSupportedException("PLAssessmentSettingsUI");
        public void Initialize(MenuManager menuManager) => throw new NotSupportedException("PLAssessmentSettingsUI");
        public void LoadLocalAssessmentInfo(LocalPLAssessmentStageInfo localPLAssessmentStageInfo) => throw new NotSupportedException("PLAssessmentSettingsUI");
    }
}
