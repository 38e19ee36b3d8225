using JALVOTIA.Core;
using LightJson;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Settings of one mind-wandering question: its trial element entry of the trial file, and the
    /// keys that answer it.
    /// </summary>
    public class MindWanderingElementConfig : ITaskViewConfig
    {
        public JsonObject jsonConfig;
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
