using System.Threading.Tasks;
using BGC.Study;
using BGC.UI.Panels;
using LightJson;
using Serialization;
using UnityEngine;

namespace Study {
    public class BatterySessionElement : SessionElement {
        public readonly string batteryName;

        public override string ElementType => SerializationManager.ToSerializationString(SessionElementType.Battery);

        /// <summary>
        /// A session element that is used to run batteries.
        /// </summary>
        /// <param name="batteryName">The name of battery located in the batteries folder in the data directory.</param>
        public BatterySessionElement(string batteryName) {
            this.batteryName = batteryName;
        }

        /// <summary>
        /// Returns a session element from a JsonObject.
        /// </summary>
        public BatterySessionElement(JsonObject element) : base(element) {
            // Battery is read without a ContainsKey check, so every saved battery element must
            // have this key.
            this.batteryName = element["Battery"].AsString;
        }

        protected override void _PopulateJSONObject(JsonObject jsonObject) {
            jsonObject.Add("Battery", batteryName);
        }

        public override Task ExecuteElement(bool resuming) {
            MenuManager menuManager = Object.FindObjectOfType<MenuManager>();
            // The battery is looked up by name when it runs, not at load, so a missing battery
            // only shows up at this point.
            return BatteryManager.RunBattery(Serialization.BatterySerialization.GetBattery(batteryName), menuManager, null);
        }

        public override void CleanupElement() {}
    }
}
