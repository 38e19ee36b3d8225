/// <summary>
/// The overall countdown of a task screen (the mm:ss label of Cognitive.AssessmentTimer) that also
/// tells whether it was ever started, so a task can tell "not started" from "run out".
/// </summary>
public class AssessmentTimer : Cognitive.AssessmentTimer
{
    public bool HasBeenStarted { get; private set; }

    public new void StartTimer(float seconds, TimerElapsed elapsedCallback)
    {
        HasBeenStarted = true;
        base.StartTimer(seconds, elapsedCallback);
    }
}
