/*
 * Builds the tutorial task: the assessment build with the tutorial task and tutorial task,
 * stimulus and response views swapped in. It uses the "tutorial" dataset, which has no trials, and
 * five tutorial keys for the tros.
 */
using TaskPattern;
using CoreTP;
using NewMuri.Core;
using NewMuri;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoTutorialTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        /// <summary>
        /// Only calls the base build, so it behaves as if not overridden.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder() { return base.BaseBuilder();  }

        protected override GeneralTaskView UseTaskView() { return new SolvirelTutorialTaskView(); }
        protected override GeneralTask UseTask() { return new MuriTutorialTask(); }
        protected override GeneralTaskView UseStimulusView() { return new MuriTutorialStimulusView(); }
        protected override GeneralTaskResponseView UseResponseView() { return new MuriTutorialResponseView(); }

        protected override ICoreTaskTros UseCoreTaskTros() { return new MuriTutorialTros(); }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            MuriTutorialsTrosConfig tutorialConfig = new MuriTutorialsTrosConfig();
            tutorialConfig.tutorialKeys = new string[]{"simon-squared-01","simon-squared-02","simon-squared-03","simon-squared-04","simon-squared-05"};
            return tutorialConfig;
        }

        /// <summary>
        /// The tutorial dataset is made by CreateZeroTrials, so the item configurator config built
        /// from it holds no trials.
        /// </summary>
        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource) { return dataSource.DatasetWithKey("tutorial"); }
    }
}
