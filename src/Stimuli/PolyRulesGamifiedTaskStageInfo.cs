/*
 * Registers the PolyRules gamified task as a selectable stage type in the property-choice UI. It
 * extends the PolyRules stage info with a gamified property group, whose options come from
 * PolyRulesGamifiedPropertyGroup, and with an environment bundle. The stage also requires vertical
 * sync.
 */
using BGC.Parameters;
using BGC.UI.Panels;
using BGC.Scripting;
using Downloadable;

namespace Stimuli {
    [PropertyChoiceTitle("PolyRules Gamified Task", "PolyRulesGamifiedTask")]
    [PropertyChoiceInfo("PolyRules Gamified Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "PolyRules Gamified Task")]
    public class PolyRulesGamifiedTaskStageInfo : PolyRulesTaskStageInfo, IGamifiedTaskStageInfo, TaskCore.IEnvironmentBundle {
        /// <summary>
        /// Created once for the type, so every stage instance returns this same bundle object from
        /// EnvironmentAssetBundle.
        /// </summary>
        private static readonly DownloadableAssetBundle _defaultEnvironment = new DownloadableAssetBundle {
            BundleName = "polyrulesdefaultenvironment",
            DisplayName = "Environment",
        };

        [PropertyGroupTitle("GamifiedProperties", "")]
        [AppendSelection(typeof(PolyRulesGamified.PolyRulesGamifiedPropertyGroup))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }

        public DownloadableAssetBundle EnvironmentAssetBundle {
            get {
                return _defaultEnvironment;
            }
        }

        public override bool IsVSyncRequired() {
            return true;
        }
    }
}
