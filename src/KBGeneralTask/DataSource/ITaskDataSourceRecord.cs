namespace KBGeneralTask.DataSource
{
    /// <summary>
    /// One record read from a knowledge quiz's data source (a question, a choice, a picture).
    /// </summary>
    public interface ITaskDataSourceRecord
    {
    }
}
