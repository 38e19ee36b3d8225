namespace KBGeneralTask.DataSource
{
    /// <summary>
    /// A source of a knowledge quiz's data (questions, pictures).
    /// </summary>
    public interface ITaskDataSource
    {
    }
}
