using SOM.Core;
using TaskPattern;

namespace SOM.Listening
{
    /// <summary>
    /// The caption of the Continue button that ends a Listening trial.
    /// </summary>
    public class SOMListeningTaskResponseViewConfig : ITaskViewConfig, ISomListeningResponseConfig
    {
        public SomTaskType Mode => SomTaskType.Listening;
        public bool IsTutorial { get; set; }
        public string ContinueButtonLabel { get; set; }
    }
}
