namespace NewMuri.Core
{
    /// <summary>
    /// Marker for what a task's loggers are told about the run they log, such as the serialized
    /// stage info and script context (see PartLoggingMeta). It travels in the task config.
    /// </summary>
    public interface ICoreTaskLoggingMeta
    {
    }
}
