using CoreTP;
using TaskPattern;

/// <summary>
/// The GeneralTaskBuilder of the Core task builders (the MURI tasks' phase builders). Besides the
/// general parts it holds the task's instruction screens (tros), configured with their settings and
/// the scene elements they are shown in; the Core task builder hands them to the built task.
/// </summary>
public class CoreGeneralTaskBuilder : GeneralTaskBuilder
{
    /// <summary>
    /// The configured instruction screens, or null for none.
    /// </summary>
    public ICoreTaskTros Tros { get; private set; }

    public CoreGeneralTaskBuilder SetCoreTaskTros(ICoreTaskTros tros, ICoreTaskTrosConfig trosConfig, ICoreTroActivityViewElements trosViewElements)
    {
        Tros = tros?.Configure(trosConfig, trosViewElements);
        return this;
    }
}
