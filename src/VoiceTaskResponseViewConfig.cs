using TaskPattern;

/// <summary>
/// The answers a voice trial offers, in order.
/// </summary>
public class VoiceTaskResponseViewConfig : ITaskViewConfig
{
    public string[] responses;
}
