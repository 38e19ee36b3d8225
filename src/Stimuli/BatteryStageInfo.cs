using System.Collections.Generic;
using BGC.Parameters;
using BGC.Scripting;
using LightJson;

namespace Stimuli
{
    /// <summary>
    /// Base of every battery stage: a property group the battery editor fills from the class's
    /// field displays and the battery runner dispatches on by type. Create one with new, then
    /// InitializeProperties() for the defaults, or read it with PropertyGroupExtensions.Deserialize.
    /// </summary>
    public abstract class BatteryStageInfo : CommonPropertyGroup
    {
        /// <summary>
        /// The stage type's name in the battery editor.
        /// </summary>
        public abstract string DisplayStageTypeText { get; }

        /// <summary>
        /// The stage's text in battery lists and error messages.
        /// </summary>
        public abstract string DisplayText { get; }

        /// <summary>
        /// The stage's name, used for its service context and to find it by name.
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Whether the editor may run this stage on its own as a test.
        /// </summary>
        public virtual bool IsTestable => true;

        /// <summary>
        /// Decides at run time whether the stage runs.
        /// </summary>
        [PropertyGroupTitle("Stage Precursor", "StagePrecursor")]
        [AppendSelection(typeof(NoStagePrecursor))]
        public IStagePrecursor StagePrecursor { get; set; }

        /// <summary>
        /// The frame rate the stage asks for while it runs.
        /// </summary>
        [PropertyGroupTitle("Stage Target Frame Rate", "StageTargetFrameRate")]
        [AppendSelection(typeof(NoStageTargetFrameRate))]
        public IStageTargetFrameRate StageTargetFrameRate { get; set; }

        /// <summary>
        /// True unless the stage precursor says otherwise; a stage without one always runs.
        /// </summary>
        public bool GetShouldRun(GlobalRuntimeContext scriptContext)
        {
            return StagePrecursor?.ShouldRun(scriptContext) ?? true;
        }

        /// <summary>
        /// Before a battery runs, tells the rectifier which battery variables the stage writes and
        /// reads: its bound output and input fields and its scripted groups. Stages that run a
        /// script of their own add it.
        /// </summary>
        public virtual void UpdateStateVarRectifier(InputRectificationContainer rectifier)
        {
            this.RectifyScriptVariables(rectifier);
        }

        /// <summary>
        /// The frame rate the stage asks for; 0 asks for none.
        /// </summary>
        public int GetTargetFrameRate()
        {
            return StageTargetFrameRate?.TargetFrameRate ?? 0;
        }

        /// <summary>
        /// Whether the stage needs vertical sync while it runs.
        /// </summary>
        public virtual bool IsVSyncRequired()
        {
            return false;
        }

        /// <summary>
        /// Adds the optional modules the stage needs to run; most stages need none.
        /// </summary>
        public virtual void PopulateModuleTypes(ICollection<ModuleType> moduleTypes)
        {
        }

        /// <summary>
        /// Whether the current settings can run; stages with settings that depend on each other
        /// check them here.
        /// </summary>
        public virtual bool CurrentValuesValid()
        {
            return true;
        }

        /// <summary>
        /// The stage's settings as JSON, with its type's serialization name under "Type"; logs
        /// record it and batteries store it.
        /// </summary>
        public JsonObject Serialize()
        {
            return this.Internal_GetSerializedData();
        }
    }
}
