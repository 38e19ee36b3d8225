/*
 * Runs voice tasks inside the gamified scene. The bootstrapper builds a voice-task controller
 * whose task builder is the gamified variant, then hands it to GameSceneManager to start or abort.
 * The adapter records stimulus and response times that gamification modules report through
 * TaskEventManager events.
 */
using System.Resources;
using TaskPattern;
using static VoiceTask;

/// <summary>
/// Bootstrapper specifically designed for Gamified voice tasks that handles the
/// general operations of a TaskInteractor.
/// </summary>
public class GamifiedVoiceTaskBootstrapper : VoiceTaskBootstrapper
{
    #region bootstrapper overrides

    protected override TaskPattern.ITaskController CreateController()
    {
        var viewElements = (VoiceTaskControllerViewElements)dch;

        var config = new VoiceTaskControllerConfig()
        {
            viewElements = viewElements,
            taskConfig = CreateTaskConfig()
        };

        // The builder receives the same view elements and task config as the controller before
        // Configure runs.
        var controller = new VoiceTaskController()
        {
            tasksBuilder = new GamifiedVoiceTaskTasks
            {
                ViewElements = config.viewElements,
                TaskConfig = config.taskConfig
            }
        }.Configure(config); 
      
        return controller;
    }

    protected override void StartController()
    {
        // Relies on taskConfig having been set by CreateTaskConfig during CreateController; the
        // stage info must implement IGamifiedTaskStageInfo or the cast throws.
        GameSceneManager.BeginTask((IGamifiedTaskStageInfo)stageInfo, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
    }

    public override void AbortTask(System.Action finishCallback)
    {
        GameSceneManager.AbortTask(finishCallback);
    }

    #endregion
}

/// <summary>
/// responsible for receiving times of events that are sent from gamification modules
/// </summary>
public class GamifiedVoiceTaskResponseViewAdapter : TaskResponseViewAdapter
{

    public double StimPresentTime { get; private set; }
    public double ResponseTime { get; private set; }

    protected override bool DoPresent()
    {
        // -1 marks a time not yet reported, so values from the previous presentation are not read
        // as this one's.
        StimPresentTime = -1;
        ResponseTime = -1;

        return base.DoPresent();
    }

    protected override void AddListeners()
    {
        // The first custom event delivers the stimulus time and the second the response time, each
        // as a double.
        TaskEventManager.Instance.TriggerEvent<System.Action<double>>(TaskEvent.AddListenerCustom, SetStimTime);
        TaskEventManager.Instance.TriggerEvent<System.Action<double>>(TaskEvent.AddListenerCustom2, SetResponseTime);
    }

    private void SetStimTime(double stimPresentTine)
    {
        StimPresentTime = stimPresentTine;
    }

    private void SetResponseTime(double responseTime)
    {
        ResponseTime = responseTime;

        UnityEngine.Debug.Log("set response time " + ResponseTime.ToString());
    }

}
