using SOM.Core;

namespace ADHD.Progression.UI
{
    /// <summary>
    /// What the ADHD progression screen shows: the session's steps and progress, and the progress
    /// bar's session numbers.
    /// </summary>
    public class ProgressionUIConfig
    {
        public ProgressionScheme progressionScheme;
        public string progressionSessionId;
        public ProgressionSavedState savedState;
        public int progressCurSessionNumber;
        public int progressMaxSessionNumber;
    }
}
