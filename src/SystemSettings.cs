/*
 * Holds system-wide settings read from Configuration.json in the System data directory and writes
 * them back. Initialize loads the file once per process. Deserialize fills the static
 * HiddenBatteries set and StandardDataVersion from the file. When either of the last two callbacks
 * passed to FileReader.ReadJsonFile runs, it rewrites the file from the current values through
 * Serialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.IO;
using LightJson;
using UnityEngine;

public static class SystemSettings
{
    private static readonly string dataDir      = "System";
    private static readonly string configFileName = "Configuration.json";

    /// <summary>
    /// Repeated calls to Initialize become no-ops once this is true.
    /// </summary>
    private static bool initialized = false;

    public static HashSet<string> HiddenBatteries = new HashSet<string>();
    public static int StandardDataVersion = -1;

    /// <summary>
    /// Load system JSON settings.
    /// </summary>
    public static void Initialize()
    {
        if (!initialized)
        {
            // The flag is set before loading, so a load that throws is not retried by later calls.
            initialized = true;
            Deserialize();
        }
    }

    private static void Deserialize()
    {
        // Set by either of the last two ReadJsonFile callbacks, and triggers a rewrite after the
        // read.
        bool extraSerialization = false;
        FileReader.ReadJsonFile(
            DataManagement.PathForDataFile(dataDir, configFileName),
            jsonConfiguration =>
            {
                JsonValue value;
                
                // Hidden Batteries section
                if (jsonConfiguration.ContainsKey("HiddenBatteries"))
                {
                    value = jsonConfiguration["HiddenBatteries"];
                    foreach (JsonValue child in value.AsJsonArray)
                    {
                        // Each array element is read as a string; the set is not cleared first and
                        // ignores duplicates.
                        HiddenBatteries.Add(child.AsString);
                    }
                }

                // Standards Version
                if (jsonConfiguration.ContainsKey("StandardsVersion"))
                {
                    value = jsonConfiguration["StandardsVersion"];
                    StandardDataVersion = value.AsInteger;
                }
                else
                {
                    // A missing key resets the version to the -1 default.
                    StandardDataVersion = -1;
                }
                
            },
            () => extraSerialization = true,
            () => extraSerialization = true);

        if (extraSerialization)
        {
            Debug.Log("Extra serialization to update files");
            // Writes whatever values are currently held, which are defaults for any section that
            // was not read.
            Serialize();
        }
    }

    public static void Serialize()
    {
        // Serialization
        FileWriter.WriteJson(
            DataManagement.PathForDataFile(dataDir, configFileName),
            () =>
            {
                // Both keys are always written, with HiddenBatteries as an array that may be
                // empty.
                JsonObject jsonConfiguration = new JsonObject();

                // Serialize Hidden Batteries
                jsonConfiguration.Add(
                    "HiddenBatteries",
                    new JsonArray(HiddenBatteries.Select(x => new JsonValue(x)).ToArray()));

                // Serialize Standards Version
                jsonConfiguration.Add(
                    "StandardsVersion",
                    StandardDataVersion);

                return jsonConfiguration;
            }
        );
    }
}
