/*
 * Holds the inspector-assigned data loader and task info view elements used by the bootstrapper.
 * It also records whether quitting is offered. ShowQuit shows the quit panel only when enabled,
 * and CanQuit also refuses while global player data is locked.
 */
using SimpleStimulusResponse.Task.DataSource.DataLoading;
using BGC.Users;
using UnityEngine;

namespace SimpleStimulusResponse.PART
{
    public class SimpleStimulusResponseTaskModePanel : TaskModePanel
    {
        [SerializeField]
        public SimpleStimulusResponseDataLoader extraDataLoader;
        [SerializeField] public SimpleStimulusResponseTaskInfoViewElements infoViewElements;

        private bool canQuit = false;

        public void ShowQuit(bool quit)
        {
            canQuit = quit;
            if (canQuit)
            {
                ShowQuitPanel();
            }
        }
        protected override bool CanQuit()
        {
            return !PlayerData.GlobalData.IsLocked && canQuit;
        }
    }
}
