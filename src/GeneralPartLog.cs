using LightJson;

/// <summary>
/// A general log opened by <see cref="LogManager.CreateGeneralLog"/> for one part of a task (for
/// example its trials): one JSON file whose header holds the log's name, the stage info and the
/// script context, and whose events are the objects given to <see cref="LogJsonObject"/>.
/// </summary>
public sealed class GeneralPartLog
{
    private readonly JsonLogFile file;
    private readonly bool pretty;

    internal GeneralPartLog(JsonLogFile file, bool pretty)
    {
        this.file = file;
        this.pretty = pretty;
    }

    internal JsonLogFile LogFile => file;

    /// <summary>Writes the object, as it is now, as the log's next event.</summary>
    public void LogJsonObject(JsonObject jsonObject)
    {
        file.Append(jsonObject, pretty);
    }
}
