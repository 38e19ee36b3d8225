using System.Linq;
using BGC.Users;
using LightJson;

namespace DorbeDex.Popz
{
    /// <summary>
    /// The results the Recollect games record per run, kept in the user's data: under
    /// "Recollect_&lt;Assessment&gt;_&lt;Entry&gt;" a list of values, oldest first.
    /// </summary>
    public static class RecollectDataManager
    {
        public enum Assessment
        {
            NBACK,
            SPAN,
            LAMEBACK,
            LAMESPAN,
            NBACK_SKINNED
        }

        public enum DataResultEntry
        {
            SCORE,
            HIGHEST_LEVEL
        }

        /// <summary>
        /// The recorded values, oldest first; none when nothing is recorded.
        /// </summary>
        public static float[] GetLevelValues(Assessment assessment, DataResultEntry entry)
        {
            JsonArray values = PlayerData.GetJsonArray($"Recollect_{assessment}_{entry}");
            return values == null ? new float[0] : values.Select(v => (float)v.AsNumber).ToArray();
        }
    }
}
