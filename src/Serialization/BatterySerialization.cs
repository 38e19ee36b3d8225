using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.IO;
using BGC.Parameters;
using Downloadable;
using LightJson;
using Stimuli;
using UnityEngine;

namespace Serialization
{
    /// <summary>
    /// The batteries kept as files, &lt;data&gt;/Batteries/&lt;name&gt;.json, each a JSON object holding
    /// the battery's "Stages". A battery is read once and the same BatteryInfo is handed out until
    /// its file changes, so sub-battery references to one battery meet the same object.
    /// </summary>
    public static class BatterySerialization
    {
        private const string BatteryDirectory = "Batteries";

        private static readonly Dictionary<string, (DateTime written, BatteryInfo battery)> loaded =
            new Dictionary<string, (DateTime, BatteryInfo)>();

        /// <summary>
        /// The names of every battery file, in name order; JSON files in the folder without
        /// "Stages" (such as autolaunch.json) are not batteries.
        /// </summary>
        public static IEnumerable<string> GetBatteryNames()
        {
            string directory = DataManagement.PathForDataDirectory(BatteryDirectory);
            return Directory.GetFiles(directory, "*.json")
                .Select(Path.GetFileNameWithoutExtension)
                .Where(name => GetBattery(name) != null)
                .OrderBy(name => name, StringComparer.Ordinal)
                .ToList();
        }

        /// <summary>
        /// The battery names less those SystemSettings hides.
        /// </summary>
        public static IEnumerable<string> GetVisibleBatteryNames()
        {
            SystemSettings.Initialize();
            return GetBatteryNames().Where(name => !SystemSettings.HiddenBatteries.Contains(name)).ToList();
        }

        /// <summary>
        /// The named battery; null, with the reason logged for a broken file, when there is none.
        /// </summary>
        public static BatteryInfo GetBattery(string batteryName)
        {
            if (string.IsNullOrWhiteSpace(batteryName))
            {
                return null;
            }
            string path = DataManagement.PathForDataFile(BatteryDirectory, batteryName + ".json");
            if (!File.Exists(path))
            {
                return null;
            }
            DateTime written = File.GetLastWriteTimeUtc(path);
            if (loaded.TryGetValue(batteryName, out var cached) && cached.written == written)
            {
                return cached.battery;
            }
            BatteryInfo battery = null;
            try
            {
                JsonValue data = JsonValue.Parse(File.ReadAllText(path));
                if (data.IsJsonObject && data.AsJsonObject.ContainsKey("Stages"))
                {
                    Migration.StageMigrationRunner.RunStageMigrations(data.AsJsonObject);
                    battery = new BatteryInfo();
                    battery.Deserialize(data.AsJsonObject);
                    if (string.IsNullOrWhiteSpace(battery.Name))
                    {
                        battery.Name = batteryName;
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is LightJson.Serialization.JsonParseException || e is IOException)
            {
                Debug.LogError($"Battery file {path} cannot be read: {e.Message}");
            }
            loaded[batteryName] = (written, battery);
            return battery;
        }

        /// <summary>
        /// Every file the battery's stages, and those of the batteries they run, name for
        /// download. All of them can be fetched at once, so none is dependent on another.
        /// </summary>
        public static void GetAllBatteryDownloadablesRecursive(BatteryInfo battery,
            out List<IDownloadable> readyToDownload, out List<IDownloadable> dependentDownloads)
        {
            readyToDownload = new List<IDownloadable>();
            dependentDownloads = new List<IDownloadable>();
            CollectDownloadables(battery, readyToDownload, new HashSet<BatteryInfo>());
        }

        private static void CollectDownloadables(BatteryInfo battery, List<IDownloadable> downloads, HashSet<BatteryInfo> visited)
        {
            if (battery == null || !visited.Add(battery))
            {
                return;
            }
            foreach (BatteryStageInfo stage in battery.Stages)
            {
                downloads.AddRange(stage.GetAll<IDownloadable>().Where(d => !string.IsNullOrWhiteSpace(d.DownloadURL)));
                switch (stage)
                {
                    case SubBatteryStageInfo sub: CollectDownloadables(sub.GetBattery(), downloads, visited); break;
                    case ConditionalSubBatteryStageInfo conditional: CollectDownloadables(conditional.GetBattery(), downloads, visited); break;
                    case HubBatteryStageInfo hub: CollectDownloadables(hub.GetBattery(), downloads, visited); break;
                    case ProgressionSubBatteryStageInfo progression: CollectDownloadables(progression.GetBattery(), downloads, visited); break;
                }
            }
        }
    }
}
