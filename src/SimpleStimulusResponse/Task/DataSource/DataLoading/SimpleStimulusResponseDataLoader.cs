/*
 * Reads the data file in a folder and turns one version of it into a data accessor holding header
 * strings, logging and feedback settings, parsed trial lists, and label and sound asset packs.
 * SetConfig must come before LoadExtraData, which reads versionToUse and usePractice from Config.
 * A sound whose file is not in the folder is left out of the audio map, but its JSON entry is
 * still handed to the sound pack.
 */
using System.IO;
using System.Linq;
using BGC.Audio;
using LightJson;
using SimpleStimulusResponse.Task.AssetSource.AssetPack;
using SimpleStimulusResponse.Task.DataSource.DataAccessor;
using SimpleStimulusResponse.Task.DataSource.Parsing;
using UnityEngine;

namespace SimpleStimulusResponse.Task.DataSource.DataLoading
{
    /// <summary>
    /// The scene component that loads a simple stimulus-response task's downloaded data: the
    /// folder's "taskData.json" holds the study, the versions (each with its name, its trials and
    /// its practice trials), the feedback texts and logging settings, the labels
    /// ({"id", "label"}) and the sounds ({"id", "file", "length"}: a silent clip of its length in
    /// seconds, read when its file is in the folder).
    /// </summary>
    public class SimpleStimulusResponseDataLoader : MonoBehaviour
    {
        public const string DataFile = "taskData.json";

        public SimpleStimulusResponseDataLoaderConfig Config { get; private set; }

        public void SetConfig(SimpleStimulusResponseDataLoaderConfig config)
        {
            Config = config;
        }

        /// <summary>
        /// Loading runs synchronously on the caller's thread, and a missing data file makes
        /// File.ReadAllText throw.
        /// </summary>
        public ISimpleStimulusResponseTaskDataAccessor LoadExtraData(string folderPath)
        {
            JsonObject data = JsonValue.Parse(File.ReadAllText(Path.Combine(folderPath, DataFile))).AsJsonObject;
            JsonArray versions = data["versions"].AsJsonArray;
            JsonObject version = versions[Config.versionToUse].AsJsonObject;
            // A missing "sounds" array becomes an empty one, and "practice" and "labels" get the
            // same fallback below.
            JsonArray sounds = data["sounds"].AsJsonArray ?? new JsonArray();
            // DistinctBy keeps the first entry for each file name, so two sounds sharing a file
            // get the first one's length. Each clip is silent, mono and 44100 Hz, holding length
            // times 44100 samples cut to an int; a length of 1.5 gives 66150 zeros.
            var audio = sounds.Where(s => File.Exists(Path.Combine(folderPath, s["file"].AsString))).DistinctBy(s => s["file"].AsString)
                .ToDictionary(s => s["file"].AsString, s => (IBGCStream)new SampleStream(new float[(int)(44100 * s["length"].AsNumber)], 1, 44100));
            // availableVersions joins every version name with ", ", giving e.g. "A, B".
            // logReactionTime is true when the key is true or missing. When usePractice is off,
            // PracticeTrials is an empty list, and the controller then builds no practice or
            // remedial phase.
            return new SimpleStimulusResponseTaskDataAccessor
            {
                HeaderInfo = new SimpleStimulusResponseHeaderInfo
                {
                    study = data["study"].AsString,
                    availableVersions = string.Join(", ", versions.Select(v => v["name"].AsString)),
                    usingVersionName = version["name"].AsString
                },
                LoggingConfig = new SimpleStimulusResponseLoggingConfig { logReactionTime = data["logReactionTime"].AsBoolean || data["logReactionTime"].IsNull },
                PracticeFeedbackConfig = Feedback(data["practiceFeedback"]),
                AssessmentFeedbackConfig = Feedback(data["assessmentFeedback"]),
                PracticeTrials = Config.usePractice ? (version["practice"].AsJsonArray ?? new JsonArray()).Select(SimpleStimulusResponseTrialData.Parse).ToList() : new(),
                Trials = version["trials"].AsJsonArray.Select(SimpleStimulusResponseTrialData.Parse).ToList(),
                Labels = new SimpleStimulusResponseLabelAssetPack(new SimpleStimulusResponseAssetPackConfig { packKey = "labels" }, data["labels"].AsJsonArray ?? new JsonArray(), new JsonArray()).Initialize(),
                Sounds = new SimpleStimulusResponseAudioClipAssetPack(new SimpleStimulusResponseAssetPackConfig { packKey = "sounds" }, audio, sounds).Initialize()
            };
        }

        /// <summary>
        /// Starts from the class defaults and replaces only the keys that hold a string. A missing
        /// or non-object value keeps all three defaults, so the result is never null.
        /// </summary>
        private static SimpleStimulusResponseFeedbackConfig Feedback(JsonValue texts)
        {
            var config = new SimpleStimulusResponseFeedbackConfig();
            if (!texts.IsJsonObject)
            {
                return config;
            }
            config.correct = texts["correct"].AsString ?? config.correct;
            config.incorrect = texts["incorrect"].AsString ?? config.incorrect;
            config.timeout = texts["timeout"].AsString ?? config.timeout;
            return config;
        }
    }
}
