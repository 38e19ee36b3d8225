using System;
using System.Collections.Generic;
using System.Linq;
using LightJson;

namespace SOM.Core
{
    /// <summary>
    /// A progression: SOM genres, each with lessons (each on a day) of tasks, and ADHD sessions of
    /// steps. Each task or step names the stage of the progression sub-battery it runs:
    /// {"genres": [{"name", "preloadAssetBundleName", "lessons": [{"name", "dayId", "tasks":
    /// [{"name", "subbatteryStageName"}]}]}], "sessions": {"session1": [{"name",
    /// "subbatteryStageName" or "subbatteryStageIndex", "expectedNumberOfRuns"}]}}.
    /// A scheme that does not read throws FormatException.
    /// </summary>
    public class ProgressionScheme
    {
        public class Genre
        {
            public string name;
            public string preloadAssetBundleName;
            public List<Lesson> lessons;
        }

        public class Lesson
        {
            public string name;
            public string dayId;
            public List<Task> tasks;
        }

        public class Task
        {
            public string name;
            public string subbatteryStageName;
        }

        public class Step
        {
            public string name;
            public string subbatteryStageName;
            public int subbatteryStageIndex;
            public int expectedNumberOfRuns;
        }

        public readonly List<Genre> genres;
        private readonly Dictionary<string, List<Step>> sessions;

        public ProgressionScheme(JsonValue json)
        {
            try
            {
                JsonObject root = json.AsJsonObjectOrThrow();
                genres = root.Get("genres", new JsonArray()).Select(g => new Genre
                {
                    name = g.AsJsonObjectOrThrow().Get("name", ""),
                    preloadAssetBundleName = g.AsJsonObject.Get("preloadAssetBundleName", ""),
                    lessons = g.AsJsonObject.GetJsonArrayOrThrow("lessons").Select(l => new Lesson
                    {
                        name = l.AsJsonObjectOrThrow().Get("name", ""),
                        dayId = l.AsJsonObject.Get("dayId", ""),
                        tasks = l.AsJsonObject.GetJsonArrayOrThrow("tasks").Select(t => new Task
                        {
                            name = t.AsJsonObjectOrThrow().Get("name", ""),
                            subbatteryStageName = t.AsJsonObject.GetStringOrThrow("subbatteryStageName")
                        }).ToList()
                    }).ToList()
                }).ToList();
                sessions = root.Get("sessions", new JsonObject()).ToDictionary(s => s.Key, s => s.Value.AsJsonArray.Select(x => new Step
                {
                    name = x.AsJsonObjectOrThrow().Get("name", ""),
                    subbatteryStageName = x.AsJsonObject.Get("subbatteryStageName", ""),
                    subbatteryStageIndex = x.AsJsonObject.Get("subbatteryStageIndex", -1),
                    expectedNumberOfRuns = x.AsJsonObject.Get("expectedNumberOfRuns", 1)
                }).ToList());
            }
            catch (Exception e) when (!(e is FormatException))
            {
                throw new FormatException("The progression scheme does not read: " + e.Message, e);
            }
        }

        /// <summary>
        /// The task at genre g, lesson l, index s; null when there is none.
        /// </summary>
        public Task GetTask(int g, int l, int s)
        {
            return g >= 0 && g < genres.Count && l >= 0 && l < genres[g].lessons.Count && s >= 0 && s < genres[g].lessons[l].tasks.Count
                ? genres[g].lessons[l].tasks[s] : null;
        }

        /// <summary>
        /// Every task's place (genre, lesson, task) in progression order.
        /// </summary>
        public IEnumerable<(int g, int l, int s)> TaskPlaces()
        {
            for (int g = 0; g < genres.Count; g++)
                for (int l = 0; l < genres[g].lessons.Count; l++)
                    for (int s = 0; s < genres[g].lessons[l].tasks.Count; s++)
                        yield return (g, l, s);
        }

        /// <summary>
        /// The steps of a session; empty for an unknown session.
        /// </summary>
        public List<Step> GetSteps(string sessionId)
        {
            return sessionId != null && sessions.TryGetValue(sessionId, out List<Step> steps) ? steps : new List<Step>();
        }

        /// <summary>
        /// The step of a session at an index; null when there is none.
        /// </summary>
        public Step GetStep(string sessionId, int index)
        {
            List<Step> steps = GetSteps(sessionId);
            return index >= 0 && index < steps.Count ? steps[index] : null;
        }
    }
}
