/*
 * Shows or hides the Menu, Retry and Next buttons of the level end modal by passing one shared set
 * of inputs to a separate rule object for each button. The game mode and world are fixed to NBack
 * and World 1, study mode is read from settings, retry availability comes from the game mode
 * manager, and the timer dictionary is null. With NBack and World 1, each rule returns from its
 * World 1 check before reading timers. As a result Menu is shown, while Retry and Next are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DorbeDex.Popz;
using BGC.Settings;

namespace DorbeDex.Feedback
{
    public class LevelFeedbackButtonsHandler
    {

        protected GameMode GameMode => GameMode.NBack;
        protected WorldClass WorldClass => WorldClass.World1;
        protected bool StudyMode => BaseSettingsMenu.GetSettingBool( "StudyMode" );
        protected bool RetryAvailable => GameModeManager.RetryAvailable;
        protected Dictionary<GameMode,float> GameTimers => null;

        /// <summary>
        /// Applies the determination algorithm for Menu Button enable in the Level End Modal
        /// </summary>
        public void HandleMenuButton( Button btn )
        {
            bool enabled                = menuAlgorithm.ShouldEnable( 
                                                GameMode,
                                                WorldClass,
                                                StudyMode,
                                                RetryAvailable,
                                                GameTimers
                                            );
            // The result toggles the whole button object rather than its interactable state, so a
            // disabled button is hidden; the same holds for Retry and Next.
            btn.gameObject.SetActive( enabled );
            
        } // End function: HandleMenuButton
        
        /// <summary>
        /// Applies the determination algorithm for Retry Button enable in the Level End Modal
        /// </summary>
        public void HandleRetryButton( Button btn )
        {
            bool enabled                = retryAlgorithm.ShouldEnable( 
                                                GameMode,
                                                WorldClass,
                                                StudyMode,
                                                RetryAvailable,
                                                GameTimers
                                            );
            btn.gameObject.SetActive( enabled );
            
        } // End function: HandleRetryButton
        
         
        /// <summary>
        /// Applies the determination algorithm for Next Button enable in the Level End Modal
        /// </summary>
        public void HandleNextButton( Button btn )
        {
            bool enabled                = nextAlgorithm.ShouldEnable( 
                                                GameMode,
                                                WorldClass,
                                                StudyMode,
                                                RetryAvailable,
                                                GameTimers
                                            );
            btn.gameObject.SetActive( enabled );
            
        } // End function: HandleNextButton

        /// <summary>
        /// None of the rule objects keeps state, so one instance of each per handler is reused for
        /// every call.
        /// </summary>
        protected AllowMenuButtonAlgorithm menuAlgorithm        = new AllowMenuButtonAlgorithm();
        protected AllowRetryButtonAlgorithm retryAlgorithm      = new AllowRetryButtonAlgorithm();
        protected AllowNextButtonAlgorithm nextAlgorithm        = new AllowNextButtonAlgorithm();
    }
}
