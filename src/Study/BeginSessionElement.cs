/*
 * Creates the session element that opens a session, built either from a message, a quit-button
 * flag and a password, or from a saved JSON object that uses the same keys it writes back.
 * Executing it clears every log and then passes the element and the scene's MenuManager to
 * BatteryManager.RunBegin, returning that task.
 */
using System.Threading.Tasks;
using BGC.Study;
using BGC.UI.Panels;
using LightJson;
using Serialization;
using UnityEngine;

namespace Study {
    public class BeginSessionElement : SessionElement {
        public string message;
        private readonly bool showQuitButton;
        private readonly string password;

        public override string ElementType => SerializationManager.ToSerializationString(SessionElementType.Begin);

        public BeginSessionElement(string message, bool showQuitButton = false, string password = "") {
            this.message = message;
            this.showQuitButton = showQuitButton;
            this.password = password;
        }

        public BeginSessionElement(JsonObject element) : base(element) {
            message = (string) element["Instructions"];
            // A missing ShowQuitButton key reads as false, but Instructions and Password are read
            // without any presence check.
            showQuitButton = element.ContainsKey("ShowQuitButton") && (bool) element["ShowQuitButton"];
            password = (string) element["Password"];
        }

        protected override void _PopulateJSONObject(JsonObject jsonObject) {
            jsonObject.Add("Instructions", message);
            jsonObject.Add("ShowQuitButton", showQuitButton);
            jsonObject.Add("Password", password);
        }

        public override Task ExecuteElement(bool resuming) {
            // Logs are wiped before the begin screen runs.
            LogManager.ClearAllLogs();
            MenuManager menuManager = Object.FindObjectOfType<MenuManager>();
            return BatteryManager.RunBegin(this, menuManager);
        }
    }
}
