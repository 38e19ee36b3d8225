/*
 * Drives the SOM selection screen. ShowStageSelection stores a one-shot callback, hooks the
 * notification center once per center, and starts a coroutine. The coroutine shows the splash,
 * waits for loading, then builds a button per task place in the current day. Select passes a pick
 * to the callback and clears it, and HideForTask empties the screen before a task runs.
 */
using System;
using System.Collections;
using Cysharp.Threading.Tasks;
using SOM.Core;
using UnityEngine;
using UnityEngine.UI;

namespace SOM.Progression.PART
{
    /// <summary>
    /// The SOM progression's selection screen. It shows the splash, waits for the genre audio,
    /// then lists the tasks of the current day by genre and lesson: done ones can be played
    /// again, the next one is open, later ones are locked. A pick (or Quit, -1 -1 -1) goes to the
    /// callback. It also answers the SOM stages' moves in and out of the game
    /// ("taskDoneLoading", "taskFinished") on the progression's notification center.
    /// </summary>
    public class ProgressionUIManager : MonoBehaviour
    {
        [SerializeField] private Text splashText;
        [SerializeField] private Text titleText;
        [SerializeField] private Transform taskButtonContainer;
        [SerializeField] private Button quitButton;

        private NotificationCenter notificationCenter;
        /// <summary>
        /// One-shot: cleared by Select, so clicks after the first do nothing until the next
        /// ShowStageSelection.
        /// </summary>
        private Action<int, int, int> onSelected;

        private void Awake()
        {
            quitButton.GetComponentInChildren<Text>().text = "Quit";
            quitButton.onClick.AddListener(() => Select(-1, -1, -1));
            // Starts hidden until ShowStageSelection is called.
            HideForTask();
        }

        public void ShowStageSelection(ProgressionUIConfig config, Action<int, int, int> onSelected)
        {
            this.onSelected = onSelected;
            // Passing the same center again adds no duplicate listeners; a different center gets
            // its own pair.
            if (notificationCenter != config.notificationCenter)
            {
                notificationCenter = config.notificationCenter;
                notificationCenter.AddListener("taskDoneLoading", _ => notificationCenter.PostNotification("progDoneTransIn"));
                notificationCenter.AddListener("taskFinished", _ => notificationCenter.PostNotification("progDoneTransOut"));
            }
            StartCoroutine(ShowRoutine(config));
        }

        public void HideForTask()
        {
            splashText.gameObject.SetActive(false);
            titleText.gameObject.SetActive(false);
            quitButton.gameObject.SetActive(false);
            foreach (Transform child in taskButtonContainer)
            {
                Destroy(child.gameObject);
            }
        }

        private IEnumerator ShowRoutine(ProgressionUIConfig config)
        {
            splashText.text = "Sound of Music";
            splashText.gameObject.SetActive(true);
            yield return new WaitForSeconds(config.splashDuration);
            // Ends once the task stops pending, whether it succeeded, failed or was canceled.
            yield return new WaitUntil(() => config.loadingTask.Status != UniTaskStatus.Pending);
            splashText.gameObject.SetActive(false);

            ProgressionSavedState saved = config.savedState;
            (int g, int l, int s)? next = saved.NextTask;
            // E.g. "Day 3", or "Day 3: all done" when there is no next task or it lies on a later
            // day.
            titleText.text = "Day " + saved.CurrentDayId + (next == null || !saved.IsTaskInCurrentDay(next.Value.g, next.Value.l) ? ": all done" : "");
            titleText.gameObject.SetActive(true);
            foreach ((int g, int l, int s) in config.progressionScheme.TaskPlaces())
            {
                if (!saved.IsTaskInCurrentDay(g, l))
                {
                    continue;
                }
                ProgressionScheme.Genre genre = config.progressionScheme.genres[g];
                bool done = saved.IsTaskCompleted(g, l, s);
                // Lifted tuple equality: when next is null this is false for every place.
                bool isNext = next == (g, l, s);
                var go = new GameObject($"task{g}-{l}-{s}", typeof(Image), typeof(Button));
                go.transform.SetParent(taskButtonContainer, false);
                var caption = new GameObject("Text", typeof(Text));
                caption.transform.SetParent(go.transform, false);
                caption.GetComponent<Text>().text = $"{genre.name} / {genre.lessons[l].name} / {genre.lessons[l].tasks[s].name}" + (done ? " (done)" : isNext ? " (next)" : " (locked)");
                Button button = go.GetComponent<Button>();
                // Locked tasks are listed but ignore clicks.
                button.interactable = done || isNext;
                // The deconstructed loop variables are fresh each pass, so each button reports its
                // own place.
                button.onClick.AddListener(() => Select(g, l, s));
            }
            quitButton.gameObject.SetActive(true);
        }

        private void Select(int g, int l, int s)
        {
            Action<int, int, int> selected = onSelected;
            // Cleared before invoking, so a callback that calls ShowStageSelection again keeps its
            // new callback instead of having it wiped.
            onSelected = null;
            selected?.Invoke(g, l, s);
        }
    }
}
