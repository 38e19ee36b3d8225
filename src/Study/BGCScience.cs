using BGC.Study;
using BGC.Users;
using LightJson;
using System.Collections.Generic;
using System.Linq;

namespace Study
{
    /// <summary>
    /// Handles the distinction between data that is used in a study, but
    /// isn't specific to the scientific method. This includes data such
    /// as the study password, which cannot be encrypted with your own
    /// password in the standard <see cref="UserData"/>, otherwise the
    /// user would have to know the password in order to login. Also duples
    /// as a data transfer class for new user setup from the outside.
    /// </summary>
    public static class BGCScience
    {
        /// <summary>
        /// These strings are storage key names for the legacy settings below. Changing them would
        /// stop any data already saved under the old names from being found.
        /// </summary>
        public static class Keys
        {
            public const string StudyName = "StudyName";
            public const string LegacyLockoutRelease = "Lockout";
            public const string SessionCount = "SessionCount";
            public const string TotalSessionCount = "TotalSessionCount";
            public const string StudyPassword = "Password";
            public const string ProtocolSet = "ProtocolSet";
            public const string ProtocolKey = "ProtocolKey";
            public const string ProtocolKeys = "ProtocolKeys";
            public const string AllDownloaded = "AllDownloaded";
            public const string PushLogs = "PushLogs";
            public const string Organization = "Organization";
            public const string Study = "Study";
            public const string ServerCode = "ServerCode";
            public const string HasUserBatteries = "HasUserBatteries";
            public const string ConditionFileName = "ConditionFileName";
            public const string ProtocolFileName = "ProtocolFileName";
        }

        #region Legacy Timeline

        /// <summary>
        /// Only string entries are kept. A non-array value, or one with no strings at all, returns
        /// null rather than an empty list.
        /// </summary>
        private static List<string> ParseProtocolKeys(JsonValue val)
        {
            if (val.IsJsonArray)
            {
                var list = new List<string>();
                foreach (var key in val.AsJsonArray)
                {
                    if (key.IsString)
                    {
                        list.Add(key.AsString);
                    }
                }

                if (list.Count > 0)
                {
                    return list;
                }
            }

            return null;
        }

        /// <summary>
        /// A null or empty list is written as JSON null, which ParseProtocolKeys reads back as
        /// null, so the empty and null cases round-trip alike.
        /// </summary>
        private static JsonValue SerializeProtocolKeys(List<string> keys)
        {
            if (keys != null && keys.Count > 0)
            {
                var jsonKeys = new JsonArray();
                foreach (var key in keys)
                {
                    jsonKeys.Add(key);
                }

                return jsonKeys;
            }

            return JsonValue.Null;
        }

        /// <summary>
        /// The logged-in user's string under key; defaultValue when unset or no one is logged in.
        /// </summary>
        private static string GetString(string key, string defaultValue)
        {
            return PlayerData.GetJsonValue(key).AsString ?? defaultValue;
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current study name. When getting, this checks the current user's protocol
        /// to find what study they are in.
        /// </summary>
        public static string StudyName
        {
            // Every legacy accessor reads and writes the logged-in user's data under its name in
            // Keys; with no one logged in it reads as unset.
            get { return GetString(Keys.StudyName, null); }
            set { PlayerData.SetJsonValue(Keys.StudyName, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current protocol set logged at setup.
        /// </summary>
        public static string ProtocolSet
        {
            get { return GetString(Keys.ProtocolSet, null); }
            set { PlayerData.SetJsonValue(Keys.ProtocolSet, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current protocol key logged at setup.
        /// </summary>
        public static string ProtocolKey
        {
            get { return GetString(Keys.ProtocolKey, null); }
            set { PlayerData.SetJsonValue(Keys.ProtocolKey, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current subdivided protocol keys logged at setup.
        /// Protocols are split this way when they are in kiosk mode,
        /// so batteries from multiple protocols can exists in one timeline.
        /// </summary>
        public static List<string> ProtocolKeys
        {
            get { return ParseProtocolKeys(PlayerData.GetJsonValue(Keys.ProtocolKeys)); }
            set { PlayerData.SetJsonValue(Keys.ProtocolKeys, SerializeProtocolKeys(value)); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// Parallel protocol subdivisions do not store sessions count at timeline,
        /// instead the timeline is continually expanded to contain new batteries.
        /// </summary>
        public static bool IsParallelProtocol { get { return ProtocolKeys?.Count > 1; } }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The server set password the user must enter when switching timelines.
        /// </summary>
        public static string StudyPassword
        {
            get { return GetString(Keys.StudyPassword, null); }
            set { PlayerData.SetJsonValue(Keys.StudyPassword, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current protocol name currently being used.
        /// Returns the current <see cref="ProtocolKey"/>.
        /// </summary>
        public static string ProtocolName { get { return ProtocolKey; } }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// If true, all batteries were download for the protocol.
        /// </summary>
        public static bool AllDownloaded
        {
            get { return PlayerData.GetBool(Keys.AllDownloaded, false); }
            set { PlayerData.SetJsonValue(Keys.AllDownloaded, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The date when the user will be able to carry out the next session of the study.
        /// </summary>
        public static System.DateTime LegacyLockoutRelease
        {
            get { return PlayerData.GetJsonValue(Keys.LegacyLockoutRelease).AsDateTime ?? System.DateTime.MinValue; }
            set { PlayerData.SetJsonValue(Keys.LegacyLockoutRelease, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current session number for the current user.
        /// </summary>
        public static int SessionNumber
        {
            get { return ProtocolManager.SessionNumber; }
            set { ProtocolManager.SessionNumber = value; }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The number of sessions the user has completed at this point.
        /// </summary>
        public static int SessionCount
        {
            get { return PlayerData.GetInt(Keys.SessionCount, 0); }
            set { PlayerData.SetJsonValue(Keys.SessionCount, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The number of sessions completed in the whole timeline not just
        /// the subdivision this user is in.
        /// </summary>
        public static int TotalSessionCount
        {
            get { return PlayerData.GetInt(Keys.TotalSessionCount, 0); }
            set { PlayerData.SetJsonValue(Keys.TotalSessionCount, value); }
        }

        /// <summary>
        /// <para>
        /// DEPRECATED - do not use.
        /// </para>
        /// A flag that sets whether or not to push logs after making any moves to the lockout or session count.
        /// </summary>
        public static bool PushLogs
        {
            // Reads as false until set.
            get { return PlayerData.GetBool(Keys.PushLogs, false); }
            set { PlayerData.SetJsonValue(Keys.PushLogs, value); }
        }

        /// <summary>
        /// <para>
        /// DEPRECATED - do not use.
        /// </para>
        /// Hard coded study identifier.
        /// </summary>
        public static string Study { get { return GetString(Keys.Study, "default"); } set { PlayerData.SetJsonValue(Keys.Study, value); } }

        /// <summary>
        /// <para>
        /// DEPRECATED - do not use.
        /// </para>
        /// Hard coded organization identifier.
        /// </summary>
        public static string Organization
        {
            // Reads as a fixed value until set.
            get { return GetString(Keys.Organization, "calvetra"); }
            set { PlayerData.SetJsonValue(Keys.Organization, value); }
        }

        /// <summary>
        /// <para>
        /// DEPRECATED - do not use.
        /// </para>
        /// Gets or sets the server code (duplicate of the one in <see cref="SubmissionUtility"/>).
        /// </summary>
        public static string ServerCode
        {
            // Reads as empty until set.
            get { return GetString(Keys.ServerCode, ""); }
            set { PlayerData.SetJsonValue(Keys.ServerCode, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// Set as true if this instance of the app is an experimenter app that holds
        /// the batteries for users.
        /// </summary>
        public static bool HasUserBatteries
        {
            // Reads as false until set, so code reading it behaves as if this app instance holds no
            // user batteries.
            get { return PlayerData.GetBool(Keys.HasUserBatteries, false); }
            set { PlayerData.SetJsonValue(Keys.HasUserBatteries, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use AssetBundle Vault functions instead.
        /// </para>
        /// The file name for the condition data in this version bundle.
        /// </summary>
        public static string ConditionFileName
        {
            // Reads as empty until set.
            get { return GetString(Keys.ConditionFileName, string.Empty); }
            set { PlayerData.SetJsonValue(Keys.ConditionFileName, value); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use AssetBundle Vault functions instead.
        /// </para>
        /// The file name for the protocol data in this version bundle.
        /// </summary>
        public static string ProtocolFileName
        {
            // Reads as empty until set.
            get { return GetString(Keys.ProtocolFileName, string.Empty); }
            set { PlayerData.SetJsonValue(Keys.ProtocolFileName, value); }
        }
        #endregion
        #region Legacy Timeline Extensions

        /// <summary>
        /// These read and write the given user's data under the same keys as the properties above;
        /// the study's progress is read from what ProtocolManager keeps for each protocol track.
        /// </summary>
        public static string GetStudyName(this UserData userData)
        {
            return userData.GetString(Keys.StudyName, null);
        }

        public static void SetStudyName(this UserData userData, string studyName)
        {
            userData.SetString(Keys.StudyName, studyName);
        }

        public static string GetProtocolSet(this UserData userData)
        {
            return userData.GetString(Keys.ProtocolSet, null);
        }

        public static void SetProtocolSet(this UserData userData, string protocolSet)
        {
            userData.SetString(Keys.ProtocolSet, protocolSet);
        }

        public static string GetProtocolKey(this UserData userData)
        {
            return userData.GetString(Keys.ProtocolKey, null);
        }

        public static void SetProtocolKey(this UserData userData, string protocolKey)
        {
            userData.SetString(Keys.ProtocolKey, protocolKey);
        }

        public static List<string> GetProtocolKeys(this UserData userData)
        {
            return ParseProtocolKeys(userData.GetJsonValue(Keys.ProtocolKeys));
        }

        public static void SetProtocolKeys(this UserData userData, List<string> protocolKeys)
        {
            userData.SetJsonValue(Keys.ProtocolKeys, SerializeProtocolKeys(protocolKeys));
        }

        public static bool GetIsParallelProtocol(this UserData userData)
        {
            return userData.GetProtocolKeys()?.Count > 1;
        }

        public static bool GetAllDownloaded(this UserData userData)
        {
            return userData.GetJsonValue(Keys.AllDownloaded).AsBoolean;
        }

        public static int GetSessionNumber(this UserData userData)
        {
            return TrackProgress(userData).Select(t => t["SessionNumber"].AsInteger).FirstOrDefault();
        }

        public static void SetSessionNumber(this UserData userData, int sessionNumber)
        {
            // The position a session number stands for depends on the protocol, which only
            // ProtocolManager.SessionNumber reads.
            throw new System.NotSupportedException("BGCScience.SetSessionNumber: set ProtocolManager.SessionNumber for the logged-in user.");
        }

        public static int GetSessionCount(this UserData userData)
        {
            return userData.GetJsonValue(Keys.SessionCount).AsInteger;
        }

        /// <summary>
        /// Sets the number of paid sessions in the current timeline for the user.
        /// </summary>
        /// <param name="userData">The user's <see cref="UserData"/>.</param>
        /// <param name="sessionCount">The session count to save.</param>
        public static void SetSessionCount(this UserData userData, int sessionCount)
        {
            userData.SetInt(Keys.SessionCount, sessionCount);
        }

        /// <summary>
        /// Gets the number of paid sessions in the current timeline for the user.
        /// </summary>
        /// <param name="userData">The user's <see cref="UserData"/>.</param>
        /// <returns>The number of paid sessions in the user's timeline.</returns>
        public static int GetTotalSessionCount(this UserData userData)
        {
            return userData.GetJsonValue(Keys.TotalSessionCount).AsInteger;
        }

        /// <summary>
        /// Sets the number of paid sessions in the current timeline for the user.
        /// </summary>
        /// <param name="userData">The user's <see cref="UserData"/>.</param>
        /// <param name="totalSessionCount">The total session count to save.</param>
        public static void SetTotalSessionCount(this UserData userData, int totalSessionCount)
        {
            userData.SetInt(Keys.TotalSessionCount, totalSessionCount);
        }

        public static int GetTotalSessions(this UserData userData)
        {
            return userData.GetIsParallelProtocol() ? userData.GetTotalSessionCount() : userData.GetSessionCount();
        }

        public static int GetSessionsCompleted(this UserData userData)
        {
            return TrackProgress(userData).Sum(t => t["SessionNumber"].AsInteger);
        }

        public static System.DateTime GetLegacyLockoutRelease(this UserData userData)
        {
            return userData.GetJsonValue(Keys.LegacyLockoutRelease).AsDateTime ?? System.DateTime.MinValue;
        }

        /// <summary>
        /// Sets the legacy time for the next lockout release.
        /// </summary>
        /// <param name="userData">The <see cref="UserData"/>.</param>
        /// <param name="lockoutRelease">The time of the next lockout release.</param>
        /// <remarks>
        /// This is a legacy function. This should currently only be utilized to work with legacy lockout data.
        /// Some protocols use the battery assignment data to determine the next lockout release.
        /// </remarks>
        public static void SetLegacyLockoutRelease(this UserData userData, System.DateTime lockoutRelease)
        {
            userData.SetJsonValue(Keys.LegacyLockoutRelease, lockoutRelease);
        }

        public static System.DateTime GetLockoutExpiration(this UserData userData)
        {
            // The soonest of the tracks' saved lockouts; DateTime.MinValue when any track is open. A
            // release an end element set, which no protocol check has taken into a track yet, holds too.
            System.DateTime tracks = TrackProgress(userData).Select(t => t[ProtocolTrack.LockoutExpirationKey].AsDateTime ?? System.DateTime.MinValue)
                .DefaultIfEmpty(System.DateTime.MinValue).Min();
            System.DateTime legacy = userData.GetLegacyLockoutRelease();
            return tracks > legacy ? tracks : legacy;
        }

        public static bool GetLockoutHasBypassPassword(this UserData userData)
        {
            // Saved with the lockout when the protocol was last checked: whether a track's lockout has one.
            return TrackProgress(userData).Any(t => t[ProtocolTrack.LockoutBypassKey].AsBoolean);
        }

        public static string GetStudyPassword(this UserData userData)
        {
            return userData.GetString(Keys.StudyPassword, null);
        }

        public static string GetServerCode(this UserData userData)
        {
            return userData.GetString(Keys.ServerCode, "");
        }

        public static bool GetStudyFinished(this UserData userData)
        {
            // Finished once every track's progress is saved as finished.
            List<JsonObject> tracks = TrackProgress(userData).ToList();
            return tracks.Count > 0 && tracks.All(t => t[ProtocolTrack.FinishedKey].AsBoolean);
        }

        /// <summary>
        /// The saved progress of each of the user's protocol tracks.
        /// </summary>
        private static IEnumerable<JsonObject> TrackProgress(UserData userData)
        {
            JsonObject tracks = userData.GetJsonValue(ProtocolManager.ProgressKey).AsJsonObject ?? new JsonObject();
            return tracks.Select(t => t.Value.AsJsonObject).Where(t => t != null);
        }

        #endregion
    }
}
