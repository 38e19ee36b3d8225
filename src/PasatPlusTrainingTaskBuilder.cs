/*
 * Builds a PASAT Plus training task. It casts the builder config, configures the task with its
 * tutorial feedback, and chains a single-cue algorithm and a trial whose response and stimulus
 * affordances are bound to the config's elements. It also attaches general trial and summary
 * loggers and a task accumulator.
 */
using UnityEngine;
using GeneralTask;
using GeneralTask.Logger;
using GeneralTask.Presenter;
using GeneralTask.Response;
using GeneralTask.Response.DataSources;
using PasatPlusTraining;

public class PasatPlusTrainingTaskBuilder : IGeneralTaskBuilder
{
    public GeneralTask.Task.IGeneralTaskController BuildTaskWithConfig(IGeneralTaskBuilderConfig builderConfig)
    {
        // This fixed trial count goes to the algorithm config, so the builder config does not set
        // it.
        var totalTrials = 10;
        // Any other config type becomes null through the as cast and fails on the next member
        // access.
        var taskBuilderConfig =  builderConfig as PasatPlusTrainingTaskBuilderConfig;

        var pasataskconfig = new PasatPlusTrainingConfig()
        {
            tutorialFeedback = taskBuilderConfig.tutorialFeedback
        };

        var algorithm = new PasatSingleCueAlgorithm();
        var algorithmConfig = new PasatSingleCueAlgorithmConfig(totalTrials);
        var task =  new PasatPlusTrainingTask()
        .Configure(pasataskconfig)
        .SetAlgorithm(algorithm.Initialize( algorithmConfig))
        .SetTrial(new PasatPlusTrial()
                .SetResponse(new PasatPlusResponse()
                    .SetResponder(new GeneralResponder()
                        .SetAffordance(new PasatPlusResponseAffordance()
                            .SetElements(taskBuilderConfig.responseElements))))
                .SetStimulus(new GeneralStimulus()
                    .SetPresenter(new GeneralPresenter()
                        .SetAffordance(new PasatPlusStimulusAffordance()
                            .SetElements(taskBuilderConfig.stimulusElements)))))
        .SetTrialLogger(new GeneralTrialLogger())
        .SetSummaryLogger(new GeneralSummaryLogger())
        .SetTaskAccumulator(new GeneralTaskAccumulator()) 
        as PasatPlusTrainingTask;

        return task;
    }
}
