/*
 * Shows a scripted session opening by storing instruction text, a begin-script source and a
 * quit-button flag, serialized under "Instructions", "BeginScript" and "ShowQuitButton". The value
 * constructor parses the script against a "Run" function returning int and discards the result,
 * while the JSON constructor does not parse it. ExecuteElement parses again, clears all logs, then
 * hands this element and the scene's MenuManager to BatteryManager.RunBeginScripted and returns
 * that task.
 */
using System.Threading.Tasks;
using BGC.Study;
using LightJson;
using Serialization;
using BGC.Scripting;
using Study;
using UnityEngine;

namespace Study
{
    public class ScriptedBeginSessionElement : SessionElement
    {
        public string message;
        private readonly string beginScript;
        private readonly bool showQuitButton;

        public override string ElementType => SerializationManager.ToSerializationString(SessionElementType.ScriptedBegin);

        public ScriptedBeginSessionElement(string message, string beginScript, bool showQuitButton = false)
        {
            this.message = message;
            this.beginScript = beginScript;
            this.showQuitButton = showQuitButton;

            var sig = new FunctionSignature("Run", typeof(int));
            ScriptParser.LexAndParseScript(beginScript, sig);
        }

        public ScriptedBeginSessionElement(JsonObject element) : base(element)
        {
            message = element["Instructions"];
            beginScript = element["BeginScript"];
            // The key is optional, so when it is missing the flag is false.
            showQuitButton = element.ContainsKey("ShowQuitButton") && element["ShowQuitButton"];
        }

        protected override void _PopulateJSONObject(JsonObject jsonObject)
        {
            jsonObject.Add("Instructions", message);
            jsonObject.Add("BeginScript", beginScript);
            jsonObject.Add("ShowQuitButton", showQuitButton);
        }

        public override Task ExecuteElement(bool resuming)
        {
            // Elements built from JSON reach this point unparsed, so this is their first parse of
            // the script.
            var sig = new FunctionSignature("Run", typeof(int));
            ScriptParser.LexAndParseScript(beginScript, sig);
            
            LogManager.ClearAllLogs();

            var menuManager = GameObject.FindObjectOfType<MenuManager>();
            return BatteryManager.RunBeginScripted(this, menuManager);
        }
    }
}
