using System.Collections.Generic;
using DorbeDex.Popz;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// This decides whether the Next button shows. In World 1 for NBack or Span it never shows.
    /// </summary>
    public class AllowNextButtonAlgorithm : ILevelFeedbackButtonEnable
    {
        public bool ShouldEnable(
            GameMode gameMode,  
            WorldClass worldClass,
            bool studyMode, 
            bool retryAvailable,
            Dictionary<GameMode, float> gameTimers
        )
        {
            // During World 1, player should never go to the next game if the
            // programme ends unless they are going to tutorial
            bool world1NBack    = gameMode == GameMode.NBack;
            bool world1Span     = gameMode == GameMode.Span;
            if( ( world1NBack || world1Span ) && WorldClass.World1 == worldClass )
                return false;
            
            bool timersAllExpired = true;
            // An empty timer dictionary counts as all expired, and that hides the button.
            foreach( var kvp in gameTimers )
            {
                timersAllExpired &= ( kvp.Value <= 0f );
            }
            // Timers have not closed, that we need to signal we have ended
            if( !timersAllExpired )
                return true;
            
            return false;
            
        }
    }
}
