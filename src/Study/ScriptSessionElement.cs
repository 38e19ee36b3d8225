/*
 * Wraps script source that is run through its Run function, which takes no arguments and returns
 * void. A script built from a string is parsed immediately and fails if it is invalid. A script
 * loaded from JSON is parsed only when it executes.
 */
using System.Threading.Tasks;
using BGC.Scripting;
using BGC.Study;
using LightJson;
using Serialization;

namespace Study {
    public class ScriptSessionElement : SessionElement {
        private readonly string script;

        public override string ElementType => SerializationManager.ToSerializationString(SessionElementType.Script);

        public ScriptSessionElement(string script) {
            this.script = script;
            ScriptParser.LexAndParseScript(script, new FunctionSignature("Run", typeof(void))); // Just for verification
        }

        public ScriptSessionElement(JsonObject element) : base(element) {
            // No parse happens on this path, so script errors first show up in ExecuteElement.
            this.script = (string) element["Script"];
        }

        protected override void _PopulateJSONObject(JsonObject jsonObject) {
            jsonObject.Add("Script", script);
        }

        public override Task ExecuteElement(bool resuming) {
            Script scriptObject = ScriptParser.LexAndParseScript(script, new FunctionSignature("Run", typeof(void)));
            // Each execution builds a new GlobalRuntimeContext and runs Run synchronously before
            // returning.
            scriptObject.ExecuteFunction("Run", new ScriptRuntimeContext(new GlobalRuntimeContext(), scriptObject));
            return Task.CompletedTask;
        }
    }
}
