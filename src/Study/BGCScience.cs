using BGC.Users;
using LightJson;
using System.Collections.Generic;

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
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current study name. When getting, this checks the current user's protocol
        /// to find what study they are in.
        /// </summary>
        public static string StudyName
        {
            // Every legacy accessor throws, so any access at run time fails with
            // NotSupportedException.
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current protocol set logged at setup.
        /// </summary>
        public static string ProtocolSet
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current protocol key logged at setup.
        /// </summary>
        public static string ProtocolKey
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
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
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// Parallel protocol subdivisions do not store sessions count at timeline,
        /// instead the timeline is continually expanded to contain new batteries.
        /// </summary>
        public static bool IsParallelProtocol { get { throw new System.NotSupportedException(); } }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The server set password the user must enter when switching timelines.
        /// </summary>
        public static string StudyPassword
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current protocol name currently being used.
        /// Returns the current <see cref="ProtocolKey"/>.
        /// </summary>
        public static string ProtocolName { get { throw new System.NotSupportedException(); } }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// If true, all batteries were download for the protocol.
        /// </summary>
        public static bool AllDownloaded
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The date when the user will be able to carry out the next session of the study.
        /// </summary>
        public static System.DateTime LegacyLockoutRelease
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The current session number for the current user.
        /// </summary>
        public static int SessionNumber
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use UserData Vault functions instead.
        /// </para>
        /// The number of sessions the user has completed at this point.
        /// </summary>
        public static int SessionCount
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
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
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// DEPRECATED - do not use.
        /// </para>
        /// A flag that sets whether or not to push logs after making any moves to the lockout or session count.
        /// </summary>
        public static bool PushLogs
        {
            // This always reads as false and cannot be set.
            get { return false; }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// DEPRECATED - do not use.
        /// </para>
        /// Hard coded study identifier.
        /// </summary>
        public static string Study { get { return "default"; } set { throw new System.NotSupportedException();  } }

        /// <summary>
        /// <para>
        /// DEPRECATED - do not use.
        /// </para>
        /// Hard coded organization identifier.
        /// </summary>
        public static string Organization
        {
            // This always reads as a fixed value and cannot be set.
            get { return "calvetra"; }
            set { throw new System.NotSupportedException();  }
        }

        /// <summary>
        /// <para>
        /// DEPRECATED - do not use.
        /// </para>
        /// Gets or sets the server code (duplicate of the one in <see cref="SubmissionUtility"/>).
        /// </summary>
        public static string ServerCode
        {
            // This always reads as empty and cannot be set.
            get { return ""; }
            set { throw new System.NotSupportedException();  }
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
            // This always reads as false, so code reading it behaves as if this app instance holds
            // no user batteries.
            get { return false; }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use AssetBundle Vault functions instead.
        /// </para>
        /// The file name for the condition data in this version bundle.
        /// </summary>
        public static string ConditionFileName
        {
            // This always reads as empty and cannot be set.
            get { return string.Empty; }
            set { throw new System.NotSupportedException();  }
        }

        /// <summary>
        /// <para>
        /// [LEGACY - DO NOT TRY TO USE] - Use AssetBundle Vault functions instead.
        /// </para>
        /// The file name for the protocol data in this version bundle.
        /// </summary>
        public static string ProtocolFileName
        {
            // This always reads as empty and cannot be set.
            get { return string.Empty; }
            set { throw new System.NotSupportedException();  }
        }
        #endregion
        #region Legacy Timeline Extensions

        /// <summary>
        /// All of these extension methods throw NotSupportedException unconditionally; they remain
        /// only so that existing calls still compile.
        /// </summary>
        public static string GetStudyName(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static void SetStudyName(this UserData userData, string studyName)
        {
            throw new System.NotSupportedException();
        }

        public static string GetProtocolSet(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static void SetProtocolSet(this UserData userData, string protocolSet)
        {
            throw new System.NotSupportedException();
        }

        public static string GetProtocolKey(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static void SetProtocolKey(this UserData userData, string protocolKey)
        {
            throw new System.NotSupportedException();
        }

        public static List<string> GetProtocolKeys(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static void SetProtocolKeys(this UserData userData, List<string> protocolKeys)
        {
            throw new System.NotSupportedException();
        }

        public static bool GetIsParallelProtocol(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static bool GetAllDownloaded(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static int GetSessionNumber(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static void SetSessionNumber(this UserData userData, int sessionNumber)
        {
            throw new System.NotSupportedException();
        }

        public static int GetSessionCount(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Sets the number of paid sessions in the current timeline for the user.
        /// </summary>
        /// <param name="userData">The user's <see cref="UserData"/>.</param>
        /// <param name="sessionCount">The session count to save.</param>
        public static void SetSessionCount(this UserData userData, int sessionCount)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Gets the number of paid sessions in the current timeline for the user.
        /// </summary>
        /// <param name="userData">The user's <see cref="UserData"/>.</param>
        /// <returns>The number of paid sessions in the user's timeline.</returns>
        public static int GetTotalSessionCount(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Sets the number of paid sessions in the current timeline for the user.
        /// </summary>
        /// <param name="userData">The user's <see cref="UserData"/>.</param>
        /// <param name="totalSessionCount">The total session count to save.</param>
        public static void SetTotalSessionCount(this UserData userData, int totalSessionCount)
        {
            throw new System.NotSupportedException();
        }

        public static int GetTotalSessions(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static int GetSessionsCompleted(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static System.DateTime GetLegacyLockoutRelease(this UserData userData)
        {
            throw new System.NotSupportedException();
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
            throw new System.NotSupportedException();
        }

        public static System.DateTime GetLockoutExpiration(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static bool GetLockoutHasBypassPassword(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static string GetStudyPassword(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static string GetServerCode(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        public static bool GetStudyFinished(this UserData userData)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
