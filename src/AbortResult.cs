/// <summary>
/// How a battery stage runner answered an abort: it ended, it refused and keeps running, or it
/// ended while the session (and its eye-tracking log) goes on.
/// </summary>
public enum AbortResult
{
	Ended,
	Refused,
	SessionContinuing
}
