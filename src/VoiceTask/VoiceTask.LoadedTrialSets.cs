using System.Collections.Generic;
using System.Linq;

public static partial class VoiceTask
{
    /// <summary>
    /// The ids of the trial sets the current voice data set has loaded, in file order.
    /// </summary>
    public sealed class LoadedTrialSets : VoiceTaskJsonDataSet
    {
        private LoadedTrialSets() : base(default, false)
        {
        }

        public static IReadOnlyList<string> Ids => trialDictionnary?.Keys.ToList() ?? new List<string>();
    }
}
