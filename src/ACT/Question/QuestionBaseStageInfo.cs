using Stimuli;

namespace ACT.Question
{
    /// <summary>
    /// Base of the question stages; the stages and their engine are not in the build.
    /// </summary>
    public abstract class QuestionBaseStageInfo : GeneralBatteryStageInfo
    {
    }
}
