using EFMat;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchTutorialTask : EFMatTutorialTask
    {
        protected override void FinalizeLoggers()
        {
            //We don't log this thing since it isn't data.
        }
    }
}
