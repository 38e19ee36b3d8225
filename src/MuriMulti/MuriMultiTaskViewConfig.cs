namespace MuriMulti
{
    /// <summary>
    /// The old builders' task view config: the twin's, with whether the view shows the progress,
    /// which the old builders set (off) and the twin's task view does not show.
    /// </summary>
    public class MuriMultiTaskViewConfig : NewMuriMulti.MuriMultiTaskViewConfig
    {
        public bool includeProgess;
    }
}
