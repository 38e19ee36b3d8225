/*
 * Registers the Recollect n-back gamified task as a selectable stage type. It reuses the n-back
 * settings from CoreNBackTaskStageInfo and adds a gamified property group, which
 * RecollectNBackGamifiedTaskBootstrapper casts to RecollectCommonGameProperties.
 */
using System;
using UnityEngine;
using BGC.Scripting;
using BGC.Parameters;
using BGC.IO;
using BGC.Utility;
using BGC.UI;
using RecollectGamifiedTask;
using Downloadable;
using CoreNBack;

namespace Stimuli {
    [PropertyChoiceTitle("Recollect NBack Gamified Task", "RecollectNBackGamifiedTask")]
    [PropertyChoiceInfo("Recollect NBack Gamified Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Recollect NBack Gamified Task")]
    public class RecollectNBackGamifiedTaskStageInfo : CoreNBackTaskStageInfo, IGamifiedTaskStageInfo {
        public override string DisplayStageTypeText {
            get {
                return "Recollect NBack Gamified Task";
            }
        }
        /// <summary>
        /// Both the list text and the name show the user-set stage label rather than the type text.
        /// </summary>
        public override string DisplayText {
            get {
                return this.StageLabel;
            }
        }
        public override string DisplayName {
            get {
                return this.StageLabel;
            }
        }

        /// <summary>
        /// Parsed from the same constant on every read, so all instances report one identical task
        /// id.
        /// </summary>
        public override Guid TaskId { get { return new Guid("8037e486-b343-46e1-afb1-60c73964e9bb"); } }

        [PropertyGroupTitle("NBack Game Properties", "")]
        [AppendSelection(typeof(RecollectNBackGameProperties))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }
        public override bool IsVSyncRequired() {
            return true;
        }

    }
}
