using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using BGC.Scripting;

namespace Stimuli
{
    /// <summary>
    /// Base of the stages that open a task scene through its battery stage entry point. Each
    /// subclass gives StageLabel its default with a class-level StringFieldDisplay("StageLabel").
    /// </summary>
    public abstract class GeneralBatteryStageInfo : BatteryStageInfo
    {
        [DisplayInputField("StageLabel")]
        public string StageLabel { get; set; }

        /// <summary>
        /// The id the runner puts into the stage's service context as "taskId"; Guid.Empty puts
        /// none.
        /// </summary>
        public virtual Guid TaskId => Guid.Empty;

        /// <summary>
        /// Writes the stage's output fields into the script context.
        /// </summary>
        public void PopulateScriptContextOutputs(GlobalRuntimeContext scriptContext)
        {
            PropertyGroupExtensions.PopulateScriptContextOutputs(this, scriptContext);
        }

        /// <summary>
        /// Every value of the enum, as the choices of a stage's enum dropdown.
        /// </summary>
        protected static List<ValueNamePair> EnumChoices<T>() where T : Enum =>
            Enum.GetValues(typeof(T)).Cast<T>().Select(x => new ValueNamePair(Convert.ToInt32(x), x.ToString())).ToList();
    }
}
