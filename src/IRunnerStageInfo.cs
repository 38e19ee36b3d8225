using DirectionTask;
using DirectionTask.Input;

/// <summary>
/// The settings a runner game scene reads from its stage: the input, the tutorial, the direction
/// of the stimuli, the wait between trials and the answer time.
/// </summary>
public interface IRunnerStageInfo
{
    InputMode InputMode { get; }
    bool EnableTutorial { get; }
    IStimulusDirection StimulusDirection { get; }
    IInterTrialsTimeMS TrialIntervalMs { get; }
    bool UseTimeOut { get; }
    ITimeOutTimeMS TimeOutTime { get; }
}
