using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using BGC.Utility;
using LightJson;
using UnityEngine;
using UnityEngine.Networking;

namespace BGC.IO
{
    /// <summary>
    /// The study server: it turns a participant's code into the study settings for that code and
    /// serves the batteries and shared assessments studies name. Its address is a setting, the
    /// STUDY_SERVER_URL environment variable, else the "StudyServerURL" value of
    /// &lt;data&gt;/System/Configuration.json; with neither set there is no server.
    /// Requests: GET {url}/users/{code}?game={GameName} (the study JSON; 404 for an unknown code),
    /// GET {url}/batteries/{serverCode}/{file}.json and GET {url}/assessments/{file}.json.
    /// </summary>
    public static class BGCServer
    {
        /// <summary>
        /// The app's name on the server.
        /// </summary>
        public const string GameName = "PART";

        public const string UrlVariable = "STUDY_SERVER_URL";
        public const string UrlSetting = "StudyServerURL";

        private const string NoServerMessage = "No study server is set (" + UrlVariable + " or " + UrlSetting + " in System/Configuration.json).";

        /// <summary>
        /// The server's address without a trailing slash, or null when none is set.
        /// </summary>
        public static string BaseURL
        {
            get
            {
                string url = Environment.GetEnvironmentVariable(UrlVariable);
                if (string.IsNullOrWhiteSpace(url))
                {
                    FileReader.ReadJsonFile(DataManagement.PathForDataFile("System", "Configuration.json"),
                        settings => url = settings[UrlSetting].AsString);
                }
                return string.IsNullOrWhiteSpace(url) ? null : url.Trim().TrimEnd('/');
            }
        }

        public static string BatteryURL(string serverCode, string fileName) =>
            $"{BaseURL}/batteries/{Uri.EscapeDataString(serverCode ?? "")}/{Uri.EscapeDataString(fileName)}.json";

        public static string AssessmentURL(string fileName) =>
            $"{BaseURL}/assessments/{Uri.EscapeDataString(fileName)}.json";

        /// <summary>
        /// Asks the server for the study settings of a participant code in the named app. The status is the HTTP
        /// status (404: unknown code), 0 when there is no server or it cannot be reached; data is
        /// the answer's JSON object on success.
        /// </summary>
        public static async Task<(long status, JsonObject data, string error)> RequestUserCreationAsync(string code, string gameName)
        {
            string baseUrl = BaseURL;
            if (baseUrl == null)
            {
                return (0, null, NoServerMessage);
            }
            using UnityWebRequest request = UnityWebRequest.Get($"{baseUrl}/users/{Uri.EscapeDataString(code)}?game={Uri.EscapeDataString(gameName)}");
            await request.SendWebRequest().AsTask();
            if (request.result != UnityWebRequest.Result.Success)
            {
                return (request.responseCode, null, request.error);
            }
            try
            {
                return (request.responseCode, JsonValue.Parse(request.downloadHandler.text).AsJsonObject, null);
            }
            catch (LightJson.Serialization.JsonParseException e)
            {
                return (request.responseCode, null, "The server's answer is not JSON: " + e.Message);
            }
        }

        /// <summary>
        /// Fetches each URL into its path, one after another, on the player loop; then calls
        /// onComplete, or at the first failure onError with the HTTP status (0 for no answer) and
        /// the reason. Files fetched before a failure are kept.
        /// </summary>
        public static void DownloadFiles(IEnumerable<(string url, string path)> files, Action onComplete, Action<long, string> onError)
        {
            CoroutineUtility.Mono.StartCoroutine(Download(new List<(string, string)>(files), onComplete, onError));
        }

        private static IEnumerator Download(List<(string url, string path)> files, Action onComplete, Action<long, string> onError)
        {
            if (files.Count > 0 && BaseURL == null)
            {
                onError?.Invoke(0, NoServerMessage);
                yield break;
            }
            foreach ((string url, string path) in files)
            {
                using UnityWebRequest request = UnityWebRequest.Get(url);
                yield return request.SendWebRequest();
                if (request.result != UnityWebRequest.Result.Success)
                {
                    onError?.Invoke(request.responseCode, $"{url}: {request.error}");
                    yield break;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, request.downloadHandler.data);
            }
            onComplete?.Invoke();
        }
    }
}
