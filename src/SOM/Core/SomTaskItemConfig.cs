using System.Collections.Generic;
using LightJson;

namespace SOM.Core
{
    /// <summary>
    /// One trial of a SOM task, read from its definition in the trial definitions: its id, the
    /// instructions ("instructions" text, "instructionsDuration" seconds), its clip sets and its
    /// buttons. The definition is what the trial log records.
    /// </summary>
    public class SomTaskItemConfig
    {
        public string id;
        public SomInstructionsConfig instructions;
        public List<SomStimulusClipsInfo> stimulusItems;
        public List<SomResponseButtonConfig> buttons;
        public JsonObject definition;

        public JsonObject SerializeToLogObject()
        {
            return definition;
        }
    }
}
