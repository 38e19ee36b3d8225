using CoreTP;

namespace NewMuri
{
    /// <summary>
    /// The tutorial pages a MuriTutorialTros shows, by key, in order (e.g. "task", "practice",
    /// "sternberg-01").
    /// </summary>
    public class MuriTutorialsTrosConfig : ICoreTaskTrosConfig
    {
        public string[] tutorialKeys;
    }
}
