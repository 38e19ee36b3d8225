/*
 * Abstract base holding the settings shared by SOM stages: a tracks bundle, two downloadable JSON
 * files, tutorial and ITI timing values, a trials string and a group of game properties. It
 * satisfies IGamifiedTaskStageInfo by exposing SOMGameProperties as GamifiedProperties. It
 * requires VSync and splits the trials string into a list for use in task configs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using Downloadable;
using SOM.Game;

namespace Stimuli
{
    [BoolDisplayAttribute("TutorialMode", "Tutorial Mode", false)]
    [DoubleFieldDisplayAttribute("FirstITIDuration", "ITI Duration (Before first trial)", 0.0, double.MinValue, double.MaxValue, "s")]
    [DoubleFieldDisplayAttribute("ITIDuration", "ITI Duration", 1.0, double.MinValue, double.MaxValue, "s")]
    [StringFieldDisplayAttribute("Trials", "Trials", "")]
    public abstract class SomTaskStageInfo : GeneralBatteryStageInfo, IGamifiedTaskStageInfo
    {
        [DisplayPropertyGroupInline("TracksAssetBundle", null)]
        public SOMDownloadableAssetBundle TracksAssetBundle { get; set; }

        [DisplayPropertyGroupInline("TracksManifest", null)]
        public DownloadableJsonFile TracksManifest { get; set; }


        [DisplayPropertyGroupInline("TrialDefinitions", null)]
        public DownloadableJsonFile TrialDefinitions { get; set; }

        [DisplayInputField("TutorialMode")]
        public bool TutorialMode { get; set; }

        [DisplayInputField("Trials")]
        public string Trials { get; set; }

        /// <summary>
        /// FirstITIDuration defaults to 0 s and ITIDuration to 1 s. Both have double.MinValue as
        /// their minimum, so negative values pass the editor.
        /// </summary>
        [DisplayInputField("FirstITIDuration")]
        public double FirstITIDuration { get; set; }

        [DisplayInputField("ITIDuration")]
        public double ITIDuration { get; set; }

        [DisplayPropertyGroupInline("Game Properties", null)]
        public SOMGameProperties SOMGameProperties { get; set; }

        public IGamifiedPropertyGroup GamifiedProperties => SOMGameProperties;

        /// <summary>
        /// Returns true for every SOM stage unless a subclass overrides it.
        /// </summary>
        public override bool IsVSyncRequired()
        {
            return true;
        }

        /// <summary>
        /// Splits on commas and trims each entry, so "a, b ,c" gives ["a","b","c"]. Empty entries
        /// are kept: "a,,b" or a trailing comma produces an empty string in the list. A null or
        /// empty Trials value returns null rather than an empty list, so callers must handle null.
        /// </summary>
        public List<string> GetTrialsList()
        {
            if (!String.IsNullOrEmpty(Trials))
            {
                return Trials.Split(",").Select(x => x.Trim()).ToList();
            }
            else
            {
                return null;
            }
        }
    }
}
