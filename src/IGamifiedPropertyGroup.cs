using BGC.Parameters;

/// <summary>
/// The game settings of a gamified stage: which game scene GameSceneManager loads for it and
/// whether that scene is unloaded when the task finishes normally.
/// </summary>
public interface IGamifiedPropertyGroup : IPropertyGroup
{
    string GameSceneName { get; }

    bool UnloadGameSceneOnFinish { get; }
}
