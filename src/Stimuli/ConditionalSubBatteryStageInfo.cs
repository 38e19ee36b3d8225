using BGC.Parameters;
using BGC.Scripting;
using Serialization;

namespace Stimuli
{
    /// <summary>
    /// Runs the battery named BatteryName as a sub-battery when the script's ShouldRun() returns
    /// true. With LoopBattery set, ShouldRun() is asked again, in the same script context, each
    /// time the sub-battery ends, and the sub-battery runs again while it returns true.
    /// </summary>
    [PropertyChoiceTitle("Conditional Sub-Battery", "ConditionalSubBattery")]
    [PropertyChoiceInfo("Runs a battery while a script says so")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Conditional Sub-Battery")]
    [StringFieldDisplay("BatteryName", "Battery Name", "")]
    [BoolDisplay("LoopBattery", "Loop Battery", false)]
    [ScriptFieldDisplay("Script", "Script", DefaultScript)]
    public class ConditionalSubBatteryStageInfo : BatteryStageInfo
    {
        private const string DefaultScript =
@"function ShouldRun() {
    return true;
}";

        [DisplayInputField("StageLabel")] public string StageLabel { get; set; }
        [DisplayInputField("BatteryName")] public string BatteryName { get; set; }
        [DisplayInputField("LoopBattery")] public bool LoopBattery { get; set; }
        [DisplayInputField("Script")] public string Script { get; set; }

        public override string DisplayStageTypeText => "Conditional Sub-Battery";
        public override string DisplayText => BatteryName;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// The battery to run; null when no battery has that name.
        /// </summary>
        public BatteryInfo GetBattery()
        {
            return BatterySerialization.GetBattery(BatteryName);
        }

        /// <summary>
        /// Parses the script and runs its top level against the battery's variables.
        /// Throws ScriptParsingException or ScriptRuntimeException when that fails.
        /// </summary>
        public ScriptRuntimeContext PrepareScriptContext(GlobalRuntimeContext globalContext)
        {
            return ParseScript().PrepareScript(globalContext);
        }

        /// <summary>
        /// What ShouldRun() returns in the given context. Throws ScriptRuntimeException when it fails.
        /// </summary>
        public bool ShouldRunBattery(ScriptRuntimeContext context)
        {
            return context.Script.ExecuteFunction<bool>("ShouldRun", context);
        }

        public override void UpdateStateVarRectifier(InputRectificationContainer rectifier)
        {
            base.UpdateStateVarRectifier(rectifier);
            rectifier.AddScript(ParseScript(), nameof(Script));
        }

        private Script ParseScript()
        {
            return ScriptParser.LexAndParseScript(Script, new FunctionSignature("ShouldRun", typeof(bool)));
        }
    }
}
