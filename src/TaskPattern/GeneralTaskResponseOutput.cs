namespace TaskPattern
{
    /// <summary>
    /// The response view's answer: the index of the button (or key) chosen, -1 if none.
    /// </summary>
    public class GeneralTaskResponseOutput : ITaskResponseOutput
    {
        public int SelectedInt { get; set; } = -1;
    }
}
