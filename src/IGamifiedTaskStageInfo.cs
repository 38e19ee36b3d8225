/// <summary>
/// A stage info whose task runs in a game scene, started through GameSceneManager.BeginTask.
/// </summary>
public interface IGamifiedTaskStageInfo
{
    IGamifiedPropertyGroup GamifiedProperties { get; }
}
