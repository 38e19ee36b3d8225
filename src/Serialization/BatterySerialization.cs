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
    /// the battery's "Stages"; while a study user is set, that user's own batteries, downloaded from
    /// the study server into &lt;data&gt;/Batteries/Users/&lt;user&gt;/, are used instead. A battery is read
    /// once and the same BatteryInfo is handed out until its file changes, so sub-battery references
    /// to one battery meet the same object.
    /// </summary>
    public static class BatterySerialization
    {
        private const string SharedDirectory = "Batteries";
        private static string BatteryDirectory = SharedDirectory;

        private static readonly CachedFileReader<BatteryInfo> loaded = new CachedFileReader<BatteryInfo>("Battery");

        /// <summary>
        /// Uses the batteries of the named user from now on, or the shared ones for null.
        /// </summary>
        public static void SetUser(string userName)
        {
            BatteryDirectory = string.IsNullOrEmpty(userName) ? SharedDirectory : UserDirectory(userName);
        }

        private static string UserDirectory(string userName) =>
            Path.Combine(SharedDirectory, "Users", GetSanitizedBatteryFilename(userName));

        /// <summary>
        /// Deletes the batteries downloaded for the user.
        /// </summary>
        public static void DeleteUserBatteries(string userName)
        {
            string directory = Path.Combine(DataManagement.RootDirectory, UserDirectory(userName));
            if (Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
        }

        /// <summary>
        /// The battery's file name without ".json": the name with every character a file name
        /// cannot hold replaced by '_'.
        /// </summary>
        public static string GetSanitizedBatteryFilename(string batteryName)
        {
            return string.Concat(batteryName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
        }

        public static bool HasBattery(string batteryName) => GetBattery(batteryName) != null;

        /// <summary>
        /// The names of the batteries the battery's stages run (not those they run in turn).
        /// </summary>
        public static IEnumerable<string> GetSubBatteries(string batteryName)
        {
            return (GetBattery(batteryName)?.Stages ?? Enumerable.Empty<BatteryStageInfo>()).Select(SubBatteryName)
                .Where(name => !string.IsNullOrWhiteSpace(name)).Distinct().ToList();
        }

        /// <summary>
        /// The name of the battery a sub-battery, conditional, hub or progression stage runs; null
        /// for any other stage.
        /// </summary>
        private static string SubBatteryName(BatteryStageInfo stage) => stage switch
        {
            SubBatteryStageInfo sub => sub.BatteryName,
            ConditionalSubBatteryStageInfo conditional => conditional.BatteryName,
            HubBatteryStageInfo hub => hub.BatteryName,
            ProgressionSubBatteryStageInfo progression => progression.BatteryName,
            _ => null
        };

        /// <summary>
        /// The names of the shared assessments the battery's stages run.
        /// </summary>
        public static IEnumerable<string> GetSharedAssessments(string batteryName)
        {
            return (GetBattery(batteryName)?.Stages ?? Enumerable.Empty<BatteryStageInfo>()).OfType<SharedAssessmentStageInfo>()
                .Select(stage => stage.AssessmentName).Where(name => !string.IsNullOrWhiteSpace(name)).Distinct().ToList();
        }

        /// <summary>
        /// Fetches the battery files (sanitized names) of the study with the server code from the
        /// study server into the current battery folder; then onComplete, or onError with the HTTP
        /// status (0 for no answer) and the reason.
        /// </summary>
        public static void DownloadBatteries(IEnumerable<string> batteryFilenames, string serverCode, Action onComplete,
            Action<long, string> onError)
        {
            string directory = DataManagement.PathForDataDirectory(BatteryDirectory);
            BGCServer.DownloadFiles(batteryFilenames.Select(file => (BGCServer.BatteryURL(serverCode, file), Path.Combine(directory, file + ".json"))),
                onComplete, onError);
        }

        /// <summary>
        /// Forgets the batteries read so far, so each is read again from its file.
        /// </summary>
        public static void DeserializeAll()
        {
            loaded.Clear();
        }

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
            string path = DataManagement.PathForDataFile(BatteryDirectory, GetSanitizedBatteryFilename(batteryName) + ".json");
            if (!File.Exists(path))
            {
                return null;
            }
            return loaded.Read(path, data =>
            {
                if (!data.ContainsKey("Stages"))
                {
                    return null;
                }
                Migration.StageMigrationRunner.RunStageMigrations(data);
                BatteryInfo battery = new BatteryInfo();
                battery.Deserialize(data);
                if (string.IsNullOrWhiteSpace(battery.Name))
                {
                    battery.Name = batteryName;
                }
                return battery;
            });
        }

        /// <summary>
        /// Writes the battery to &lt;name&gt;.json in the current battery folder and returns true; a
        /// blank name has no file: false, and nothing is written.
        /// </summary>
        public static bool SaveBattery(BatteryInfo battery)
        {
            if (string.IsNullOrWhiteSpace(battery.Name))
            {
                return false;
            }
            JsonObject data = battery.Internal_GetSerializedData();
            data.Remove(PropertyGroupExtensions.TypeKey);
            File.WriteAllText(DataManagement.PathForDataFile(BatteryDirectory, GetSanitizedBatteryFilename(battery.Name) + ".json"),
                data.ToString(pretty: true));
            return true;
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

        /// <summary>
        /// Every file the named batteries, and the batteries they run, name for download.
        /// </summary>
        public static void GetAllBatteryDownloadablesRecursive(IEnumerable<string> batteryNames,
            out List<IDownloadable> readyToDownload, out List<IDownloadable> dependentDownloads)
        {
            readyToDownload = new List<IDownloadable>();
            dependentDownloads = new List<IDownloadable>();
            var visited = new HashSet<BatteryInfo>();
            foreach (string batteryName in batteryNames)
            {
                CollectDownloadables(GetBattery(batteryName), readyToDownload, visited);
            }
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
                CollectDownloadables(GetBattery(SubBatteryName(stage)), downloads, visited);
            }
        }
    }
}
