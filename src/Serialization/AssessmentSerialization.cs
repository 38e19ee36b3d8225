using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.IO;
using BGC.Parameters;
using LightJson;
using Stimuli;
using UnityEngine;

namespace Serialization
{
    /// <summary>
    /// The shared assessments, which batteries run by name: each a JSON file of one AssessmentInfo.
    /// The standard ones, downloaded from the study server, are kept in
    /// &lt;data&gt;/Assessments/Standard/&lt;name&gt;.json; those saved here, in &lt;data&gt;/Assessments/,
    /// and a saved one takes the place of a standard one of the same name.
    /// </summary>
    public static class AssessmentSerialization
    {
        private const string AssessmentDirectory = "Assessments";
        private static readonly string StandardDirectory = Path.Combine(AssessmentDirectory, "Standard");

        private static readonly CachedFileReader<AssessmentInfo> loaded = new CachedFileReader<AssessmentInfo>("Assessment");

        /// <summary>
        /// The assessment's file name without ".json": the name with every character a file name
        /// cannot hold replaced by '_'.
        /// </summary>
        public static string GetSanitizedAssessmentFilename(string assessmentName)
        {
            return BatterySerialization.GetSanitizedBatteryFilename(assessmentName);
        }

        private static string PathFor(string directory, string assessmentName) =>
            DataManagement.PathForDataFile(directory, GetSanitizedAssessmentFilename(assessmentName) + ".json");

        public static bool HasAssessment(string assessmentName) => GetAssessment(assessmentName) != null;

        /// <summary>
        /// The named shared assessment; null, with the reason logged for a broken file, when there
        /// is none. Callers that change it should change a Clone.
        /// </summary>
        public static AssessmentInfo GetAssessment(string assessmentName)
        {
            if (string.IsNullOrWhiteSpace(assessmentName))
            {
                return null;
            }
            string path = new[] { PathFor(AssessmentDirectory, assessmentName), PathFor(StandardDirectory, assessmentName) }
                .FirstOrDefault(File.Exists);
            if (path == null)
            {
                return null;
            }
            return loaded.Read(path, data =>
            {
                AssessmentInfo assessment = new AssessmentInfo();
                assessment.Deserialize(data);
                if (string.IsNullOrWhiteSpace(assessment.Name))
                {
                    assessment.Name = assessmentName;
                }
                return assessment;
            });
        }

        /// <summary>
        /// The file names (without ".json") of the shared assessments, standard and saved, each
        /// once, in name order.
        /// </summary>
        public static IEnumerable<string> GetAssessmentNames()
        {
            return new[] { StandardDirectory, AssessmentDirectory }
                .SelectMany(directory => Directory.GetFiles(DataManagement.PathForDataDirectory(directory), "*.json"))
                .Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(name => name, StringComparer.Ordinal).ToList();
        }

        /// <summary>
        /// Whether the assessment differs from the saved one of its name (or none is saved).
        /// </summary>
        public static bool HasUnsavedChanges(AssessmentInfo assessment)
        {
            AssessmentInfo saved = GetAssessment(assessment.Name);
            return saved == null || saved.Serialize().ToString(pretty: false) != assessment.Serialize().ToString(pretty: false);
        }

        /// <summary>
        /// Saves the assessment under its name. Replacing one of that name needs overwriteReadOnly:
        /// without it the answer is OverwriteLocked for a standard assessment, OverwriteQuery for a
        /// saved one, and nothing is written. A blank name has no file: None, and nothing is written.
        /// </summary>
        public static SaveDataResult AddSharedAssessment(AssessmentInfo assessment, bool overwriteReadOnly = false)
        {
            if (string.IsNullOrWhiteSpace(assessment.Name))
            {
                return SaveDataResult.None;
            }
            bool saved = File.Exists(PathFor(AssessmentDirectory, assessment.Name));
            bool standard = File.Exists(PathFor(StandardDirectory, assessment.Name));
            if (!overwriteReadOnly && (saved || standard))
            {
                return saved ? SaveDataResult.OverwriteQuery : SaveDataResult.OverwriteLocked;
            }
            File.WriteAllText(PathFor(AssessmentDirectory, assessment.Name), assessment.Serialize().ToString(pretty: true));
            return saved || standard ? SaveDataResult.Overwritten : SaveDataResult.SavedNew;
        }

        /// <summary>
        /// Fetches the standard assessment files (sanitized names) from the study server; then
        /// onComplete, or onError with the HTTP status (0 for no answer) and the reason.
        /// </summary>
        public static void DownloadAssessments(IEnumerable<string> assessmentFilenames, Action onComplete, Action<long, string> onError)
        {
            BGCServer.DownloadFiles(assessmentFilenames.Select(file => (BGCServer.AssessmentURL(file),
                Path.Combine(DataManagement.PathForDataDirectory(StandardDirectory), file + ".json"))), onComplete, onError);
        }

        /// <summary>
        /// Forgets the assessments read so far, so each is read again from its file.
        /// </summary>
        public static void DeserializeAll()
        {
            loaded.Clear();
        }
    }
}
