/*
 * Assembles a knowledge-builder task from a KBBuilderConfig. It fills a KBTaskConfig from the
 * builder config's data source and view elements, then derives a difficulty algorithm config from
 * the data source's stage info. It wires a trial whose response uses KBChoices and whose stimulus
 * uses KBPrompt, and returns the result as a KBTask.
 */
using KBGeneralTask.Presenter;
using KBGeneralTask.Response;
using KnowledgeBuilder;
using UnityEngine;
using KBGeneralTask;


    public class KBBuilder : KBGeneralTask.IGeneralTaskBuilder
    {
        public KBGeneralTask.Task.IGeneralTaskController BuildTaskWithConfig(KBGeneralTask.IGeneralTaskBuilderConfig builderConfig)
        {
            // The as cast yields null for any other config type, and the next line dereferences
            // it, so callers must pass a KBBuilderConfig.
            var taskBuilderConfig =  builderConfig as KBBuilderConfig;

            // Replaces whatever image source the caller set, and the task config below reads this
            // new instance.
            taskBuilderConfig.imagesDataSource = new KBImagesDataSource();
            var imagesDataSource = new KBImagesDataSource();

            var taskconfig = new KBTaskConfig()
            {
                dataSource = taskBuilderConfig.dataSource,
                imageSource = taskBuilderConfig.imagesDataSource,
                trialFeedbackViewElements = taskBuilderConfig.trialFeedbackViewElements,
                preTrialFeedbackViewElements = taskBuilderConfig.preTrialFeedbackViewElements,
                doneTaskViewElements = taskBuilderConfig.doneTaskViewElements
            };

            Debug.Log(taskBuilderConfig.preTrialFeedbackViewElements);

            // The trial, set, pass threshold and fail threshold values all come from the same data
            // source given to the task.
            var trialConfig = new KBDifficultyAlgorithmConfig(
                taskconfig.dataSource.GetStageInfoTrial(),
                taskconfig.dataSource.GetStageInfoSets(),
                taskconfig.dataSource.GetStageInfoPassThreshold(),
                taskconfig.dataSource.GetStageInfoFailThreshold()
            );

            var algorithm = new KBDifficultyAlgorithm();
            var responseAffordance = new KBChoices();
            var stimPanel = new KBPrompt();
            // The chained setters build the trial inside out; each affordance receives its
            // elements from the builder config before being wrapped by its responder or presenter.
            return new KBTask()
            .Configure(taskconfig)
            .SetAlgorithm( algorithm.Initialize(trialConfig))
            .SetTrial(new KnowledgeBuilder.Trial.KBTrial()
                .SetResponse(new KBResponse()
                    .SetResponder(new GeneralResponder()
                        .SetAffordance(responseAffordance
                            .SetElements(taskBuilderConfig.choicesElements))))
                .SetStimulus(new GeneralStimulus()
                    .SetPresenter(new GeneralPresenter()
                        .SetAffordance(stimPanel
                            .SetElements(taskBuilderConfig.promptElements)))))
            as KBTask;
        }
    }
