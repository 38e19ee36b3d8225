// Pending: temporary until the CoreKnowledgeBuilder/ task (#10) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the CoreKnowledgeBuilder/ task (#10).
    /// </summary>
    public abstract class CoreKnowledgeBuilderTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
