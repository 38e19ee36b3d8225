/// <summary>
/// Keys of the TaskEventManager bus, through which a task (GameSceneManager, the view adapters,
/// the bootstrappers) and the game scene that shows it talk without references to each other.
/// </summary>
public enum TaskEvent
{
    /// <summary>A game scene was freshly loaded for a stage (the stage info).</summary>
    SetupScene,
    /// <summary>A task starts in the game scene (the stage info and the task config).</summary>
    SetupTask,
    /// <summary>Hands the game scene the quit callback (abort flag).</summary>
    SetupQuitCallback,
    SetupTrialStimulus,
    SetupTrialResponse,
    AddListener,
    AddListenerAbort,
    AddListenerCustom,
    AddListenerCustom2,
    ShowTrialFeedback,
    UpdateInfoCustom,
    DoTutorialAction,
    Pause
}
