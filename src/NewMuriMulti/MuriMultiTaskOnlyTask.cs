namespace NewMuriMulti
{
    /// <summary>
    /// The task-only phase on the configured dataset, without instruction pages.
    /// </summary>
    public class MuriMultiTaskOnlyTask : MuriMultiTask
    {
        protected override string Phase => "TaskOnly";
    }
}
