/*
 * Creates a message or break screen that stores its text, button label, timer settings and three
 * optional flags. It converts these to and from JSON and runs them through
 * BatteryManager.RunBreak. The JSON key EnforceTimer holds the autoProgress field. ShowTimer,
 * RequirePassword and PreventSkip are written only when true and read as false when missing, so a
 * saved element loads back with the same values.
 */
using System.Threading.Tasks;
using BGC.Study;
using BGC.UI.Panels;
using LightJson;
using Serialization;
using UnityEngine;

namespace Study {
    public class MessageSessionElement : SessionElement {
        public string message;
        public string buttonText;
        public float timeLimit;
        public bool autoProgress;
        public bool showTimer;
        public bool requirePassword;
        public bool preventSkip;

        public override string ElementType => SerializationManager.ToSerializationString(SessionElementType.Message);

        /// <summary>
        /// When no time limit is given it defaults to 1.
        /// </summary>
        public MessageSessionElement(string message, string buttonText, bool autoProgress, bool preventSkip = false, float timeLimit = 1, bool showTimer = false, bool requirePassword = false) {
            this.message = message;
            this.buttonText = buttonText;
            this.autoProgress = autoProgress;
            this.preventSkip = preventSkip;
            this.timeLimit = timeLimit;
            this.showTimer = showTimer;
            this.requirePassword = requirePassword;
        }

        public MessageSessionElement(JsonObject element) : base(element) {
            message = (string) element["Message"];
            buttonText = (string) element["ButtonText"];
            autoProgress = (bool) element["EnforceTimer"];
            // AsNumber returns a double, which is narrowed to float here.
            timeLimit = (float) element["TimeLimit"].AsNumber;
            showTimer = element.ContainsKey("ShowTimer") ? element["ShowTimer"].AsBoolean : false;
            requirePassword = element.ContainsKey("RequirePassword") ? element["RequirePassword"].AsBoolean : false;
            preventSkip = element.ContainsKey("PreventSkip") ? element["PreventSkip"].AsBoolean : false;
        }

        protected override void _PopulateJSONObject(JsonObject jsonObject) {
            jsonObject.Add("Message", message);
            jsonObject.Add("ButtonText", buttonText);
            jsonObject.Add("EnforceTimer", autoProgress);
            jsonObject.Add("TimeLimit", timeLimit);

            // A false flag is left out of the output, and the reading constructor turns the
            // missing key back into false.
            if (showTimer) {
                jsonObject.Add("ShowTimer", showTimer);
            }

            if (requirePassword) {
                jsonObject.Add("RequirePassword", requirePassword);
            }
            if (preventSkip) {
                jsonObject.Add("PreventSkip", preventSkip);
            }
        }

        public override Task ExecuteElement(bool resuming) {
            MenuManager menuManager = Object.FindObjectOfType<MenuManager>();
            // The task returned by RunBreak is passed straight back, so the caller waits until the
            // break finishes.
            return BatteryManager.RunBreak(this, menuManager);
        }
    }
}
