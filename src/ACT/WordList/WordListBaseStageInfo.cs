using Stimuli;

namespace ACT.WordList
{
    /// <summary>
    /// Base of the word list stages; the stages and their engine are not in the build.
    /// </summary>
    public abstract class WordListBaseStageInfo : GeneralBatteryStageInfo
    {
    }
}
