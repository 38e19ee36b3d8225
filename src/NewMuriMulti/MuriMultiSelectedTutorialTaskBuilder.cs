/*
 * Builds a tutorial task whose tutorial keys are picked by a number given at construction. The
 * task provider passes numbers 1 to 6, one for each enabled flag. The task, stimulus view,
 * response view and tutorial hooks are all tutorial types. The dataset is the zero-trial
 * "tutorial" one, so the keys chosen here decide what the task covers.
 */
using TaskPattern;
using NewMuri;

namespace NewMuriMulti
{
    public class MuriMultiSelectedTutorialTaskBuilder : MuriMultiAssessmentTaskBuilder
    {
        int selectedTutorial;
        string[] selectedTutorialString;

        /// <summary>
        /// Numbers 1 to 5 pair "multi-practice-initial" with one topic: color, shape, edge,
        /// direction and mix. Number 6 lists all five topics after the initial key. Any other
        /// value, including 0, falls back to the same pair as 5.
        /// </summary>
        public MuriMultiSelectedTutorialTaskBuilder(int selectedTutorial)
        {
            this.selectedTutorial = selectedTutorial;
            switch (selectedTutorial) {
                case 1: 
                    selectedTutorialString = new[] { "multi-practice-initial", "multi-color-practice" };
                    break;
                case 2: 
                    selectedTutorialString = new[] { "multi-practice-initial", "multi-shape-practice" };
                    break;
                case 3: 
                    selectedTutorialString = new[] { "multi-practice-initial", "multi-edge-practice" };
                    break;
                case 4: 
                    selectedTutorialString = new[] { "multi-practice-initial", "multi-direction-practice" };
                    break;
                case 5: 
                    selectedTutorialString = new[] { "multi-practice-initial", "multi-mix-practice" };
                    break;
                case 6: 
                    selectedTutorialString = new[] { "multi-practice-initial", "multi-color-practice", "multi-shape-practice", "multi-edge-practice", "multi-direction-practice", "multi-mix-practice" };
                    break;
                default: 
                    selectedTutorialString = new[] { "multi-practice-initial", "multi-mix-practice" };
                    break;
            }
        }

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            var config = new MuriTutorialsTrosConfig();
            // The array chosen in the constructor is passed through as is.
            config.tutorialKeys = selectedTutorialString;
            return config;
        }

        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
