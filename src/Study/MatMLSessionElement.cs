using BGC.Study;
using LightJson;
using Serialization;
using System.Threading.Tasks;
using UnityEngine;

namespace Study
{
    /// <summary>
    /// Represents an elements used to execute MAT ML functionality.
    /// </summary>
    public class MatMLSessionElement : SessionElement
    {
        /// <summary>
        /// The JSON key is the property name, so renaming the property changes the saved format.
        /// </summary>
        private const string PrimerBatteryFilenameKey = nameof(PrimerBatteryFilename);

        /// <summary>
        /// The element type to specify what file to read battery data from.
        /// </summary>
        public override string ElementType => SerializationManager.ToSerializationString(SessionElementType.MatML);

        public string PrimerBatteryFilename { get; private set; }

        /// <summary>
        /// Construct a session element used to represent running MAT ML.
        /// </summary>
        /// <param name="primerBatteryFilename">The name of the JSON file used to construct the primmer battery.</param>
        public MatMLSessionElement(string primerBatteryFilename)
        {
            // An empty name is rejected here because the runner needs a primer file to seed the
            // battery.
            if (string.IsNullOrEmpty(primerBatteryFilename))
            {
                throw new System.ArgumentException($"'{nameof(primerBatteryFilename)}' property must be not null or empty.");
            }
            PrimerBatteryFilename = primerBatteryFilename;
        }

        public MatMLSessionElement(JsonObject element) : base(element)
        {
            // The key is required; older or hand-written JSON without it fails on load instead of
            // at run time.
            if (!element.ContainsKey(PrimerBatteryFilenameKey))
            {
                throw new System.ArgumentException($"Unable to find property '{PrimerBatteryFilenameKey}' in JSON object: {element}. This property is required for MAT ML to run properly.");
            }
            
            // AsString gives null for a non-string value, which the following check rejects.
            var primerBatteryFilename = element[PrimerBatteryFilenameKey].AsString;
            if (string.IsNullOrEmpty(primerBatteryFilename))
            {
                throw new System.ArgumentException($"'{PrimerBatteryFilenameKey}' property must be not null or empty and must be a valid string in the JSON object.");
            }
            PrimerBatteryFilename = primerBatteryFilename;
        }

        /// <summary>
        /// Populates the JSON object so that it can be saved.
        /// </summary>
        /// <param name="jsonObject">The JSON object to populate.</param>
        protected override void _PopulateJSONObject(JsonObject jsonObject)
        {
            // The indexer is used instead of Add, so an existing entry under this key is
            // overwritten.
            jsonObject[PrimerBatteryFilenameKey] = PrimerBatteryFilename;
        }
        
        /// <summary>
        /// Executes the MAT ML battery.
        /// </summary>
        /// <returns>The task running the battery.</returns>
        public override Task ExecuteElement(bool resuming)
        {
            var menuManager = GameObject.FindObjectOfType<MenuManager>();
            // No script element is passed; the stage runner is built from the supplied context and
            // the primer file.
            return BatteryManager.RunBattery(null, menuManager, (scriptContext, serviceProviderContextId, menuManager) =>
            {
                return new MatMLBatteryStageRunner(
                    scriptContext, serviceProviderContextId, menuManager,
                    PrimerBatteryFilename);
            });
        }

        /// <summary>
        /// There are nothing to clean up for MAT ML.
        /// </summary>
        public override void CleanupElement() { }
    }
}
