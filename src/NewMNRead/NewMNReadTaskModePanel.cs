namespace NewMNRead
{
    /// <summary>
    /// The MNRead scene's task panel, which offers the quit button only when the stage allows it.
    /// </summary>
    public class NewMNReadTaskModePanel : TaskModePanel
    {
        private bool allowQuit;

        /// <summary>
        /// Called before the task starts, so the quit panel is offered by this setting.
        /// </summary>
        public void SetAllowQuit(bool allowQuit)
        {
            this.allowQuit = allowQuit;
        }

        protected override bool CanQuit()
        {
            return allowQuit && base.CanQuit();
        }
    }
}
