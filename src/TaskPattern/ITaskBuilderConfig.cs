namespace TaskPattern
{
    /// <summary>
    /// Marker for the extra configuration a task builder receives in <see cref="GeneralTaskBuilder.Build"/>.
    /// </summary>
    public interface ITaskBuilderConfig
    {
    }
}
