using System.Collections.Generic;
using DorbeDex.Popz;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// Decides whether a button of the level end screen shows, from the game's state.
    /// </summary>
    public interface ILevelFeedbackButtonEnable
    {
        bool ShouldEnable(GameMode gameMode, WorldClass worldClass, bool studyMode, bool retryAvailable, Dictionary<GameMode, float> gameTimers);
    }
}
