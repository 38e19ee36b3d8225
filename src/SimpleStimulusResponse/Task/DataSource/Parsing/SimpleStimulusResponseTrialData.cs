using System.Linq;
using LightJson;

namespace SimpleStimulusResponse.Task.DataSource.Parsing
{
    /// <summary>
    /// One trial of the task data: the stimulus id (a sound, else a label), the response ids
    /// offered, and the right one.
    /// </summary>
    public class SimpleStimulusResponseTrialData
    {
        public string stimulus;
        public string[] responses;
        public string answer;

        public static SimpleStimulusResponseTrialData Parse(JsonValue trial)
        {
            return new SimpleStimulusResponseTrialData
            {
                stimulus = trial["stimulus"].AsString,
                responses = trial["responses"].AsJsonArray.Select(r => r.AsString).ToArray(),
                answer = trial["answer"].AsString
            };
        }
    }
}
