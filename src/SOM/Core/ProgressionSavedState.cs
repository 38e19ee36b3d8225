using System.Collections.Generic;
using System.Linq;
using BGC.Users;
using LightJson;
using UnityEngine;

namespace SOM.Core
{
    /// <summary>
    /// A user's progress through a progression scheme, kept in the user's data under a key: the
    /// SOM tasks done ("g.l.s") and, per ADHD session, the steps done. The next SOM task is the one
    /// after the furthest task done.
    /// </summary>
    public class ProgressionSavedState
    {
        private readonly ProgressionScheme scheme;
        private readonly HashSet<(int g, int l, int s)> completedTasks = new HashSet<(int, int, int)>();
        private readonly Dictionary<string, HashSet<int>> completedSteps = new Dictionary<string, HashSet<int>>();

        public ProgressionSavedState(ProgressionScheme scheme)
        {
            this.scheme = scheme;
        }

        /// <summary>
        /// The day set by SetProgressToStartOfDay; the selection offers that day's tasks.
        /// </summary>
        public string CurrentDayId { get; private set; }

        public void LoadFromPlayerData(string key)
        {
            JsonObject saved = PlayerData.GetJsonValue(key).AsJsonObject;
            Clear();
            if (saved == null)
            {
                return;
            }
            foreach (JsonValue task in saved.Get("tasks", new JsonArray()))
            {
                int[] place = task.AsString.Split('.').Select(int.Parse).ToArray();
                SetTaskCompleted(place[0], place[1], place[2]);
            }
            foreach (KeyValuePair<string, JsonValue> session in saved.Get("sessions", new JsonObject()))
            {
                foreach (JsonValue step in session.Value.AsJsonArray)
                {
                    SetStepCompleted(session.Key, step.AsInteger);
                }
            }
        }

        /// <summary>
        /// Writes the progress to the user's data and saves it at once.
        /// </summary>
        public void SaveToPlayerData(string key)
        {
            var sessions = new JsonObject();
            foreach (KeyValuePair<string, HashSet<int>> session in completedSteps)
            {
                sessions.Add(session.Key, new JsonArray(session.Value.OrderBy(x => x).Select(x => (JsonValue)x)));
            }
            PlayerData.SetJsonValue(key, new JsonObject
            {
                { "tasks", new JsonArray(completedTasks.OrderBy(x => x).Select(x => (JsonValue)$"{x.g}.{x.l}.{x.s}")) },
                { "sessions", sessions }
            });
            PlayerData.Save();
        }

        public void Clear()
        {
            completedTasks.Clear();
            completedSteps.Clear();
        }

        #region SOM
        /// <summary>
        /// Marks a task done; a place that is no task of the scheme is ignored.
        /// </summary>
        public void SetTaskCompleted(int g, int l, int s)
        {
            if (scheme.GetTask(g, l, s) != null)
            {
                completedTasks.Add((g, l, s));
            }
        }

        public bool IsTaskCompleted(int g, int l, int s) => completedTasks.Contains((g, l, s));

        /// <summary>
        /// The task after the furthest task done (the first when none is); null when the last is done.
        /// </summary>
        public (int g, int l, int s)? NextTask
        {
            get
            {
                List<(int g, int l, int s)> places = scheme.TaskPlaces().ToList();
                int next = places.FindLastIndex(completedTasks.Contains) + 1;
                return next < places.Count ? places[next] : null;
            }
        }

        /// <summary>
        /// The genre of the next task; the genre count once every task is done.
        /// </summary>
        public int NextGenreIndex => NextTask?.g ?? scheme.genres.Count;

        public bool IsTaskInCurrentDay(int g, int l) => scheme.genres[g].lessons[l].dayId == CurrentDayId;

        /// <summary>
        /// Makes the day's tasks the ones to do: the tasks of the lessons before the day's first
        /// lesson become done and those after its last lesson not done, while the day's own tasks
        /// keep their progress. An unknown day changes nothing.
        /// </summary>
        public void SetProgressToStartOfDay(string dayId)
        {
            CurrentDayId = dayId;
            List<(int g, int l, int s)> places = scheme.TaskPlaces().ToList();
            int first = places.FindIndex(x => IsTaskInCurrentDay(x.g, x.l));
            int last = places.FindLastIndex(x => IsTaskInCurrentDay(x.g, x.l));
            if (first < 0)
            {
                Debug.LogWarning($"Progression: no lesson is on day \"{dayId}\"; progress is left as saved.");
                return;
            }
            for (int i = 0; i < places.Count; i++)
            {
                if (i < first)
                {
                    completedTasks.Add(places[i]);
                }
                else if (i > last)
                {
                    completedTasks.Remove(places[i]);
                }
            }
        }
        #endregion

        #region ADHD
        public void SetStepCompleted(string sessionId, int stepIndex)
        {
            if (stepIndex < 0)
            {
                return;
            }
            if (!completedSteps.TryGetValue(sessionId, out HashSet<int> steps))
            {
                completedSteps[sessionId] = steps = new HashSet<int>();
            }
            steps.Add(stepIndex);
        }

        public bool IsStepCompleted(string sessionId, int stepIndex) =>
            completedSteps.TryGetValue(sessionId, out HashSet<int> steps) && steps.Contains(stepIndex);

        public void ClearProgressForSession(string sessionId)
        {
            completedSteps.Remove(sessionId);
        }

        /// <summary>
        /// True once every step of the session is done.
        /// </summary>
        public bool IsSessionCompleted(string sessionId)
        {
            return Enumerable.Range(0, scheme.GetSteps(sessionId).Count).All(i => IsStepCompleted(sessionId, i));
        }
        #endregion
    }
}
