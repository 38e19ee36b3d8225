using System.Collections.Generic;
using DorbeDex.Popz;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// This decides whether the Menu button shows on the level end screen.
    /// </summary>
    public class AllowMenuButtonAlgorithm : ILevelFeedbackButtonEnable
    {
        public bool ShouldEnable(
            GameMode gameMode,  
            WorldClass worldClass,
            bool studyMode, 
            bool retryAvailable,
            Dictionary<GameMode, float> gameTimers
        )
        {
            // The assumption is that during World 1, Incorrect level and Streak complete are the
            // only methods that cause an end session
            // Therefore, this button should only sometimes be disabled, as the player is in World 2/3
            // with a cut situation
            bool world1NBack        = gameMode == GameMode.NBack;
            bool world1Span         = gameMode == GameMode.Span;
            bool isCutSituation     = world1NBack || world1Span;
            // NBack or Span in World 1 always shows the button.
            if( isCutSituation && WorldClass.World1 == worldClass )
                return true;

            // In non-study mode, we allow the player to go back to menu
            // during World 2/3
            if( !studyMode )
                return true;
            
            // It must be study mode, are there any time still showing?
            // World 2/3 cut situation
            bool timersAllExpired = true;
            // An empty timer dictionary counts as all expired, so the button is shown.
            foreach( var kvp in gameTimers )
            {
                timersAllExpired &= ( kvp.Value <= 0f );
            }
            // Allow the button
            if( timersAllExpired )
                return true;
            
            return false;
            
        }
    }
}
