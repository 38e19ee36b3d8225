/*
 * Creates the element that closes a session, built from arguments or from JSON with the
 * Instructions, Lockout, ShowQuitButton and Password keys that it also writes. Executing it clears
 * all logs and advances the protocol sequence with true. It then puts the scene's MenuManager into
 * lockdown using the message and quit-button flag, and returns at once.
 */
using System.Threading.Tasks;
using BGC.Study;
using BGC.UI.Panels;
using LightJson;
using Serialization;
using UnityEngine;

namespace Study {
    public class EndSessionElement : SessionElement {
        private readonly string message;
        private readonly int lockoutMinutes;
        private readonly bool showQuitButton;
        private readonly string password;

        public override string ElementType => SerializationManager.ToSerializationString(SessionElementType.End);

        public EndSessionElement(string message, int lockoutMinutes = 0, bool showQuitButton = false, string password = "") {
            this.message = message;
            this.lockoutMinutes = lockoutMinutes;
            this.showQuitButton = showQuitButton;
            this.password = password;
        }

        public EndSessionElement(JsonObject element) : base(element) {
            message = (string) element["Instructions"];
            lockoutMinutes = (int) element["Lockout"];
            // Only ShowQuitButton is optional here, and a missing key reads as false.
            showQuitButton = element.ContainsKey("ShowQuitButton") && (bool) element["ShowQuitButton"];
            password = (string) element["Password"];
        }

        protected override void _PopulateJSONObject(JsonObject jsonObject) {
            jsonObject.Add("Instructions", message);
            jsonObject.Add("Lockout", lockoutMinutes);
            jsonObject.Add("ShowQuitButton", showQuitButton);
            jsonObject.Add("Password", password);
        }

        public override Task ExecuteElement(bool resuming) {
            LogManager.ClearAllLogs();
            // The sequence moves forward before the lockdown screen appears, so the position is
            // already updated while the menu is locked.
            ProtocolManager.AdvanceSequence(true); // if we just executed an end session element, we can never go back, so go to end
            MenuManager menuManager = Object.FindObjectOfType<MenuManager>();
            menuManager.InitiateLockdown(message, showQuitButton);
            // The task is already complete, so the caller does not wait for the lockdown to end.
            return Task.CompletedTask;
        }
    }
}
