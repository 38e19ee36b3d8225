using System.Collections.Generic;
using SimpleStimulusResponse.Task.Logging.Events;

namespace SimpleStimulusResponse.Task.Logging
{
    /// <summary>
    /// Collects a run's events by name, in order, for the task to write out.
    /// </summary>
    public class SimpleStimulusResponseEventLogger
    {
        public List<(string name, SimpleStimulusResponseValueEvent value)> Events { get; } = new List<(string, SimpleStimulusResponseValueEvent)>();

        public void LogEvent(string name, SimpleStimulusResponseValueEvent value)
        {
            Events.Add((name, value));
        }
    }
}
