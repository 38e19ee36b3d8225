using System.Collections.Generic;
using DorbeDex.Popz;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// This decides whether the Retry button shows.
    /// </summary>
    public class AllowRetryButtonAlgorithm : ILevelFeedbackButtonEnable
    {
        public bool ShouldEnable(
            GameMode gameMode,  
            WorldClass worldClass,
            bool studyMode, 
            bool retryAvailable,
            Dictionary<GameMode, float> gameTimers
        )
        {
            // World 1, user should never be able to retry
            bool world1NBack    = gameMode == GameMode.NBack;
            bool world1Span     = gameMode == GameMode.Span;
            if( ( world1NBack || world1Span ) && WorldClass.World1 == worldClass )
                return false;

            // In non-study mode, retry is allowed to the end of the programme
            if( !studyMode )
                return true;
               
            // It must be study mode, timers,
            if( retryAvailable &&  gameTimers[gameMode] > 0f )
                return true;
            
            // When times havent run out, but retry wasn't availabe, this implies Cut situation
            // and that all times are still remaining
            return false;

        }
    }
}
