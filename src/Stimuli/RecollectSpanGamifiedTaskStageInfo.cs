/*
 * Registers the Recollect span gamified task as a selectable stage type. It reuses the span
 * settings from RecollectSpanTaskStageInfo and adds a gamified property group drawn from
 * RecollectSpanGameProperties, which RecollectSpanGamifiedTaskBootstrapper casts to
 * RecollectCommonGameProperties.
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
using RecollectSpan;

namespace Stimuli {
    [PropertyChoiceTitle("Recollect Span Gamified Task", "RecollectSpanGamifiedTask")]
    [PropertyChoiceInfo("Recollect Span Gamified Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Recollect Span Gamified Task")]
    public class RecollectSpanGamifiedTaskStageInfo : RecollectSpanTaskStageInfo, IGamifiedTaskStageInfo {
        public override string DisplayStageTypeText {
            get {
                return "Recollect Span Gamified Task";
            }
        }
        /// <summary>
        /// List text and name both show the user-set stage label.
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

        [PropertyGroupTitle("Span Game Properties", "")]
        [AppendSelection(typeof(RecollectSpanGameProperties))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }

        /// <summary>
        /// Requests vertical sync for this stage type.
        /// </summary>
        public override bool IsVSyncRequired() {
            return true;
        }

    }
}
