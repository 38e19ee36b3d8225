/*
 * Parses the stored script text afresh on every use rather than caching it: Execute parses it and
 * calls Run, and UpdateStateVarRectifier parses it again and hands the result to the rectifier
 * under the Script property's name.
 */
using BGC.Parameters;
using BGC.Scripting;

namespace Stimuli
{
    /// <summary>
    /// Runs the script's Run() against the battery's variables, then the battery moves on; it
    /// shows nothing.
    /// </summary>
    [PropertyChoiceTitle("Script", "Script")]
    [PropertyChoiceInfo("Runs a script on the battery's variables")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Script")]
    [ScriptFieldDisplay("Script", "Script", DefaultScript)]
    public class ScriptStageInfo : BatteryStageInfo
    {
        /// <summary>
        /// The editor's starting text is an empty Run, the one function Execute calls.
        /// </summary>
        private const string DefaultScript =
@"function Run() {
}";

        [DisplayInputField("StageLabel")] public string StageLabel { get; set; }
        [DisplayInputField("Script")] public string Script { get; set; }

        public override string DisplayStageTypeText => "Script";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// Throws ScriptParsingException or ScriptRuntimeException when the script fails.
        /// </summary>
        public void Execute(GlobalRuntimeContext globalContext)
        {
            Script script = ParseScript();
            // PrepareScript ties the parsed script to the battery's global context before Run is
            // called, and a parse error throws before any of it runs.
            script.ExecuteFunction("Run", script.PrepareScript(globalContext));
        }

        public override void UpdateStateVarRectifier(InputRectificationContainer rectifier)
        {
            base.UpdateStateVarRectifier(rectifier);
            rectifier.AddScript(ParseScript(), nameof(Script));
        }

        private Script ParseScript()
        {
            // Keep this signature in step with the function name Execute calls.
            return ScriptParser.LexAndParseScript(Script, new FunctionSignature("Run", typeof(void)));
        }
    }
}
