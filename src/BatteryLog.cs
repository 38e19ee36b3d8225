using LightJson;

/// <summary>
/// The log of one battery run, got from <see cref="LogManager.GetBatteryLog"/>: one JSON file whose
/// events are the named parts of the run (task summaries, survey and input answers).
/// </summary>
public sealed class BatteryLog
{
    private readonly JsonLogFile file;

    internal BatteryLog(JsonLogFile file)
    {
        this.file = file;
    }

    internal JsonLogFile LogFile => file;

    /// <summary>
    /// Writes the event <c>{"Name": name, "StartTime": startTime, "Data": jsonObject}</c>, the
    /// start time in <see cref="BGC.Utility.Epoch"/> milliseconds.
    /// </summary>
    public void LogJsonObject(string name, double startTime, JsonObject jsonObject)
    {
        file.Append(new JsonObject
        {
            { "Name", name },
            { "StartTime", startTime },
            { "Data", jsonObject }
        }, false);
    }
}
