/*
 * Picks each quiz question from the dataset and copies it into three item configs that the views
 * read. Stim holds the prompt, topic and image, Response holds the four answer texts and labels,
 * and TrialFeedback holds the info text. Configure must run first, because it stores the config
 * with the dataset and stimulus set and creates the three configs. UpdateConfiguration then runs
 * once per trial and asks the dataset for the next item, given whether the last answer was
 * correct. CoreKnowledgeBuilderFeedbackProperties carries what the feedback screen needs after an
 * answer.
 */
using CoreKnowledgeBuilder;
using KBGeneralTask;
using KBGeneralTask.DataSource;
using TaskPattern;
using UnityEngine;
using Stimuli.KnowledgeBuilder;

namespace CoreKnowledgeBuilder {
    public class CoreKnowledgeBuilderFeedbackProperties : ITaskTrialFeedbackProperties {
        public CoreKnowledgeBuilderTimingConfig timingConfig;
        public bool isCorrect;
        public bool isTimeout;
        public float progress;
        public string questionInfoText;

        public string isCorrectText;
        public string correctAnswerText;
    }
 


    public class CoreKnowledgeBuilderItemConfigurator : ITaskItemConfigurator {
        private CoreKnowledgeBuilderItemConfiguratorConfig Config;
        public CoreKnowledgeBuilderDatasetItem Trial { get { return _trial; } }
        /// <summary>
        /// False when the dataset returned no item; the task then returns no next trial.
        /// </summary>
        public bool HasTrial { get { return _trial != null; } }
        public CoreKnowledgeBuilderItemConfig Stim { get; protected set; }
        public CoreKnowledgeBuilderItemConfig Response { get; protected set; }
        public CoreKnowledgeBuilderItemConfig TrialFeedback { get; protected set; }
        private int trialIndex;
        private CoreKnowledgeBuilderDatasetItem _trial;
        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config) {
            Config = config as CoreKnowledgeBuilderItemConfiguratorConfig;
            CreateConfigs();
            return this;
        }
        /// <summary>
        /// Only configs that are still null are created, so calling Configure again keeps the
        /// existing objects.
        /// </summary>
        protected virtual void CreateConfigs() {
            CoreKnowledgeBuilderItemConfig config;
            if (Stim == null) {
                Stim = config = new CoreKnowledgeBuilderItemConfig();

            }
            if (Response == null) {
                Response = config = new CoreKnowledgeBuilderItemConfig();
            }

            if (TrialFeedback == null) {
                TrialFeedback = config = new CoreKnowledgeBuilderItemConfig();
            }
        }

        public virtual void UpdateConfiguration(ITaskItemConfiguratorParams configuratorParams) {

            var trialConfiguratorParams = configuratorParams as GeneralTaskItemConfiguratorParams;

            // The params must be GeneralTaskItemConfiguratorParams; any other type makes the
            // as-cast null, and this line throws.
            this.trialIndex = trialConfiguratorParams.trialIndex;

            // set the prior trial correctness
            bool previousTrialCorrect = true;  // we don't want to the next trial to be easy every time
            // trialResult is null before the first answer, so the first call passes true.
            if (trialConfiguratorParams?.trialResult != null) {
                var trialResult = trialConfiguratorParams.trialResult as GeneralTaskTrialResult;
                previousTrialCorrect = trialResult.isCorrect;
            }

            // create the next trial object
            CoreKnowledgeBuilderDatasetItem nextTrial = NextTrial(previousTrialCorrect, trialIndex);

            // set the current trial
            this.SetTrial(nextTrial);

            // set the configurators
            this.SetStim();
            this.SetResponses();
            this.SetTrialFeedback();
        }

        protected CoreKnowledgeBuilderDatasetItem NextTrial (bool previousTrialCorrect, int trialIndex) {
            return Config.dataset.NextTrial(previousTrialCorrect, trialIndex);
        }

        protected virtual void SetTrial (CoreKnowledgeBuilderDatasetItem nextTrial) {
            this._trial = nextTrial;
        }

        /// <summary>
        /// Joins the stimulus set's first string with the item's testField, as "&lt;string&gt; :
        /// &lt;testField&gt;".
        /// </summary>
        protected virtual void SetStim() {
            string stimString = Config.stimulusSet.GetString(0);
            Stim.configuredTestString = stimString + " : " + this._trial.testField;
            Stim.topic = this._trial.promptTopic;
            Stim.question = this._trial.promptText;
            Stim.image = this._trial.image;
            Stim.topicID = this._trial.topicID;
        }

        /// <summary>
        /// Needs at least four response choices in A to D order: index 0 fills A and so on through
        /// index 3 for D.
        /// </summary>
        protected virtual void SetResponses() {
            Response.responseA = this._trial.responseChoices[0].choiceText;
            Response.responseALabel = this._trial.responseChoices[0].choiceIndexLabel;
            Response.responseB = this._trial.responseChoices[1].choiceText;
            Response.responseBLabel = this._trial.responseChoices[1].choiceIndexLabel;
            Response.responseC = this._trial.responseChoices[2].choiceText;
            Response.responseCLabel = this._trial.responseChoices[2].choiceIndexLabel;
            Response.responseD = this._trial.responseChoices[3].choiceText;
            Response.responseDLabel = this._trial.responseChoices[3].choiceIndexLabel;
        }

        protected virtual void SetTrialFeedback() {
            TrialFeedback.questionInfo = this._trial.questionInfo;
        }
    }
}
