/*
 * Runs the gamified Go/No-Go stage. SetupTask loads the environment and player model, from bundles
 * or from the inspector overrides, then resets and configures the collectible and obstacle
 * managers. Each trial's config is passed to both managers. Every unpaused frame, Update syncs the
 * lane arrows, music intensity and the player's lane count to the active navigation stimulus. It
 * then polls both managers for a response and hands the pair once to the callback registered
 * through the task event. Task events also supply termination info, used for the score and a
 * whole-task timer, along with pause requests and scripted tutorial actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BGC.Utility;
using GamifiedTask;
using GoNoGo;
using PolyRulesGoNoGo.Shared;
using Stimuli;
using TaskCore;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace GoNoGoGamified
{
    public class GoNoGoGameManager : GameManager
    {
        /// <summary>
        /// World units per lane: a lane index times this gives an x position, and the same value
        /// goes to the player and the obstacle manager so they share one layout.
        /// </summary>
        [SerializeField] private float laneWidth = 3.5f;
        /// <summary>
        /// Lane arrows fainter than this raise the music one intensity level above baseline.
        /// </summary>
        [SerializeField, Range(0f, 1f)] private float arrowAlphaThreshold = 0.3f;

        [SerializeField] private Player player;
        [SerializeField] private CollectibleManager collectibleManager;
        [SerializeField] private ObstacleManager obstacleManager;

        [Header("Environment")]
        [SerializeField] private string defaultEnvironmentAssetPath;
        [SerializeField] private string lowQualityEnvironmentAssetPath;
        [SerializeField] private Transform environmentContainer;
        [SerializeField] private LaneArrows laneArrows;

        [Header("UI")]
        [SerializeField] private TMP_Text feedbackText;

        [Header("Player")]
        [SerializeField] private AnimationCurve jumpCurve;
        [SerializeField] private AnimationCurve duckCurve;

        [Header("Sounds")]
        [SerializeField] private GoNoGoGameSoundAsset soundAsset;
        [SerializeField] private AudioSource oneShotAudioPrefab;

        [Header("Music")]
        [SerializeField] private MultiTrackMusicPlayer musicPlayer;
        private float feedbackVolumeScale = 1f;
        /// <summary>
        /// Stays -1 until a track has played, so the first lane-arrow update always compares
        /// unequal.
        /// </summary>
        private int currentMusicIntensity = -1; // Track current level
        private GoNoGo.GoNoGoTaskConfig taskConfig;
        private GoNoGo.GoNoGoTaskResponseViewConfig trialConfig;
        /// <summary>
        /// Update does nothing until SetupTask finishes; an early return in SetupTask leaves it
        /// false.
        /// </summary>
        private bool isSetup;

        /// <summary>
        /// Both properties cast stageInfo unconditionally, so a stage info of another type throws
        /// when they are read.
        /// </summary>
        private GoNoGoGamifiedTaskStageInfo gngStageInfo => (GoNoGoGamifiedTaskStageInfo)stageInfo;
        private GoNoGoGamifiedPropertyGroup gameProperties => (GoNoGoGamifiedPropertyGroup)stageInfo.GamifiedProperties;
        private float speed => (float)gameProperties.Speed;

        [Header("For Tutorial")]
        [SerializeField] private GameObject controls;

        [Header("Debug Overrides")]
        [Tooltip("If set, skips the environment asset bundle and uses this asset directly. For local testing only — leave null in production.")]
        [SerializeField] private GoNoGoEnvironmentAsset environmentAssetOverride;

        [Tooltip("If set, skips the player model asset bundle and uses this prefab directly. For local testing only — leave null in production.")]
        [SerializeField] private GameObject playerModelPrefabOverride;

        private GoNoGoEnvironmentAsset environmentAsset;
        private PolyRulesGoNoGo.Shared.GameEnvironment environment;

        /// <summary>
        /// Placeholder with StartTime -1, so the timer check in RespondIfReady stays off until
        /// UpdateInfo supplies real sources.
        /// </summary>
        private ITerminationRulesInfoSource collectibleInfoSource = new TerminationRulesInfo { StartTime = -1, AccuracyCorrectCount = 0 };
        private ITerminationRulesInfoSource navInfoSource = new TerminationRulesInfo { StartTime = -1, AccuracyCorrectCount = 0 };
        /// <summary>
        /// Task time limit in seconds; any value of 0 or less disables the check.
        /// </summary>
        private float taskTimeOut = -1;
        /// <summary>
        /// One-shot: RespondIfReady sets it back to null after one delivery, so each AddListeners
        /// call gets at most one response pair.
        /// </summary>
        private Action<(GoNoGoCollectibleResponse, GoNoGoNavResponse)> responseCallback;

        /// <summary>
        /// The generic custom event slots carry termination info, the response callback, pause
        /// requests and tutorial action keys; UnsubscribeFromEvents must remove the same four
        /// handlers with matching types.
        /// </summary>
        protected override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            TaskEventManager.Instance.Subscribe<(ITerminationRulesInfoSource, ITerminationRulesInfoSource)>(TaskEvent.UpdateInfoCustom, UpdateInfo);
            TaskEventManager.Instance.Subscribe<Action<(GoNoGoCollectibleResponse, GoNoGoNavResponse)>>(TaskEvent.AddListenerCustom, AddListeners);
            TaskEventManager.Instance.Subscribe<bool>(TaskEvent.AddListenerCustom2, Pause);
            TaskEventManager.Instance.Subscribe<string>(TaskEvent.DoTutorialAction, DoTutorialAction);

        }

        protected override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();

            TaskEventManager.Instance.Unsubscribe<(ITerminationRulesInfoSource, ITerminationRulesInfoSource)>(TaskEvent.UpdateInfoCustom, UpdateInfo);
            TaskEventManager.Instance.Unsubscribe<Action<(GoNoGoCollectibleResponse, GoNoGoNavResponse)>>(TaskEvent.AddListenerCustom, AddListeners);
            TaskEventManager.Instance.Unsubscribe<bool>(TaskEvent.AddListenerCustom2, Pause);
            TaskEventManager.Instance.Unsubscribe<string>(TaskEvent.DoTutorialAction, DoTutorialAction);
        }

        /// <summary>
        /// Replaces both info sources and pushes the collectible correct count to the environment
        /// score right away.
        /// </summary>
        private void UpdateInfo((ITerminationRulesInfoSource, ITerminationRulesInfoSource) infoSources)
        {
            collectibleInfoSource = infoSources.Item1;
            navInfoSource = infoSources.Item2;
            RefreshEnvironment();
        }
        /// <summary>
        /// A later call replaces a callback that has not fired yet.
        /// </summary>
        protected void AddListeners(Action<(GoNoGoCollectibleResponse, GoNoGoNavResponse)> callback)
        {
            this.responseCallback = callback;
        }

        /// <summary>
        /// Starts music at the baseline intensity after base setup has run.
        /// </summary>
        protected override void SetupScene(IGamifiedTaskStageInfo stageInfo)
        {
            base.SetupScene(stageInfo);

            PlayMusicAtIntensity(gameProperties.BaselineIntensity);
            musicPlayer.SetVolumeScale((float)gameProperties.SoundVolume.MusicVolume);
        }

        /// <summary>
        /// Track ids follow "intensity_N", so intensity 2 looks up "intensity_2". A missing track
        /// only logs and leaves currentMusicIntensity unchanged, so a later call with the same
        /// intensity tries again.
        /// </summary>
        private void PlayMusicAtIntensity(int intensity)
        {
            string trackId = $"intensity_{intensity}";
            if (musicPlayer.TryGetTrack(trackId, out _))
            {
                musicPlayer.Play(trackId);
                currentMusicIntensity = intensity;
                return;
            }

            Debug.LogWarning($"No music track found with id '{trackId}'. Configure tracks on MultiTrackMusicPlayer in the scene.");
        }

        protected override void SetupTask(IGamifiedTaskStageInfo stageInfo, ITaskConfig taskConfig)
        {
            // Both bundle checks run before base.SetupTask, so if either fails nothing is set up
            // and isSetup stays false.
            if (stageInfo is not IEnvironmentBundle environmentBundle)
            {
                Debug.LogError("GoNoGo gamified StageInfo must specify an environment via IEnvironmentBundle");
                return;
            }

            if (stageInfo is not IPlayerPrefabBundle playerPrefabBundle)
            {
                Debug.LogError("GoNoGo gamified StageInfo must specify a player prefab via IPlayerPrefabBundle");
                return;
            }

            base.SetupTask(stageInfo, taskConfig);
            this.taskConfig = (GoNoGoTaskConfig)taskConfig;

            // Configure rendering quality
            string[] names = QualitySettings.names;
            // Quality levels are matched by exact name; if none matches, the current level is
            // kept.
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == gameProperties.RenderingQuality)
                {
                    QualitySettings.SetQualityLevel(i);
                    break;
                }
            }

            if (environmentAssetOverride != null)
            {
                Debug.LogWarning("[GoNoGoGameManager] Using environmentAssetOverride. Bundle download skipped. Disable this for production!");
                SetEnvironmentAsset(environmentAssetOverride);
            }
            else
            {
                if (!environmentBundle.EnvironmentAssetBundle.LoadBundle())
                {
                    Debug.LogError($"Failed to load asset bundle {environmentBundle.EnvironmentAssetBundle.DownloadURL} at {environmentBundle.EnvironmentAssetBundle.DownloadPath}");
                    return;
                }

                // The finally block releases the bundle whether loading succeeds or fails; the
                // asset has already been loaded and instantiated by then.
                try
                {
                    // Low environment quality selects the low-quality asset path; any other value
                    // uses the default path.
                    var assetPath = gameProperties.EnvironmentQuality == GoNoGoGamifiedPropertyGroup.GameQuality.Low ? lowQualityEnvironmentAssetPath : defaultEnvironmentAssetPath;
                    // This local shadows the field; SetEnvironmentAsset assigns the field that the
                    // player model lookup below reads.
                    GoNoGoEnvironmentAsset environmentAsset = environmentBundle.EnvironmentAssetBundle.LoadAsset<GoNoGoEnvironmentAsset>(assetPath);
                    if (environmentAsset == null)
                    {
                        Debug.LogError($"{assetPath} not found in asset bundle {environmentBundle.EnvironmentAssetBundle.DownloadURL}");
                        return;
                    }
                    SetEnvironmentAsset(environmentAsset);
                }
                finally
                {
                    environmentBundle.EnvironmentAssetBundle.ReleaseBundle(false);
                }
            }

            if (playerModelPrefabOverride != null)
            {
                Debug.LogWarning("[GoNoGoGameManager] Using playerModelPrefabOverride. Bundle download skipped. Disable this for production!");
                player.Setup(gngStageInfo, soundAsset, playerModelPrefabOverride, laneWidth);
            }
            else
            {
                // The player model bundle is chosen by the environment asset's playerModelName, so
                // the environment must be set first; a failed environment step has already
                // returned above.
                var bundle = playerPrefabBundle.GetPlayerPrefabBundle(environmentAsset.playerModelName);
                if (!bundle.LoadBundle())
                {
                    Debug.LogError($"Failed to load asset bundle {bundle.DownloadURL} at {bundle.DownloadPath}");
                    return;
                }
                try
                {
                    // The player model is expected under the fixed asset name "PlayerModel" inside
                    // its bundle.
                    GameObject playerModelPrefab = bundle.LoadAsset<GameObject>(assetName: "PlayerModel");
                    player.Setup(gngStageInfo, soundAsset, playerModelPrefab, laneWidth);
                }
                finally
                {
                    bundle.ReleaseBundle(false);
                }
            }

            player.SetLane(0);

            feedbackVolumeScale = (float)gameProperties.SoundVolume.FeedbackVolume;

            // Each manager is cleared before Setup, so coroutines and objects from a previous run
            // are gone before the new sound settings apply.
            collectibleManager.ClearAllState();
            collectibleManager.Setup(soundAsset, gngStageInfo.PlayCollectibleAppearSound, gngStageInfo.PlayClickSound, (float)gameProperties.SoundVolume.ShapeVolume);

            obstacleManager.ClearAllState();
            obstacleManager.Setup(player, environmentAsset, soundAsset, laneWidth, speed, (float)gameProperties.SoundVolume.CrashVolume);

            feedbackText.color = Color.clear;

            // TimerDuration is in seconds, matching the elapsed time computed in RespondIfReady.
            if (gngStageInfo.TerminationRulesGeneral.UseTimer)
            {
                taskTimeOut = gngStageInfo.TerminationRulesGeneral.UseTimer ? (float)gngStageInfo.TerminationRulesGeneral.TimerDuration : -1;
            }
            else
            {
                taskTimeOut = -1;
            }

            // Resumes the environment and every subsystem; it runs after SetEnvironmentAsset
            // because Pause needs the environment instance.
            Pause(false);
            isSetup = true;
        }

        void Update()
        {
            // While paused, lane arrows, music intensity and response polling are all frozen.
            if (IsPaused)
            {
                return;
            }

            if (isSetup)
            {
                // Arrows and player lane layout both depend on the active nav stim's lane config — drive
                // them from the same trigger so a mid-stream layout change keeps arrows and the player's
                // tween range coherent.
                if (obstacleManager.TryGetActiveNavStim(out GoNoGoNavigationStimulus navStim))
                {
                    UpdateLaneArrows(navStim);
                    player.SetNumLanes(navStim.NumLanes);
                }

                RespondIfReady();
            }
        }

        /// <summary>
        /// The arrows sit over the target lane: EndLane 2 with laneWidth 3.5 gives x = 7. The
        /// arrows pulse between 10% and 100% of the stimulus alpha, so alpha 0.5 gives a range of
        /// 0.05 to 0.5.
        /// </summary>
        private void UpdateLaneArrows(GoNoGoNavigationStimulus navStim)
        {
            Vector3 pos = laneArrows.transform.position;
            pos.x = navStim.EndLane * laneWidth;
            laneArrows.transform.position = pos;

            laneArrows.minAlpha = 0.1f * navStim.Discriminability.LaneArrowsAlpha;
            laneArrows.maxAlpha = navStim.Discriminability.LaneArrowsAlpha;

            // Example: alpha 0.2 is below the 0.3 threshold and targets baseline + 1; music
            // changes only when the target differs from the current intensity.
            int targetIntensity = navStim.Discriminability.LaneArrowsAlpha < arrowAlphaThreshold ? gameProperties.BaselineIntensity + 1: gameProperties.BaselineIntensity;
            if (targetIntensity != currentMusicIntensity)
            {
                PlayMusicAtIntensity(targetIntensity);
            }
        }

        protected override void SetupTrialResponse(ITaskViewConfig config)
        {
            base.SetupTrialResponse(config);
            // The remedial round starts from cleared game state, as the first round does.
            bool newRound = ((GoNoGoTaskResponseViewConfig)config).ShouldResetForRemedial && trialConfig?.ShouldResetForRemedial != true;
            trialConfig = (GoNoGoTaskResponseViewConfig)config;
            if (newRound)
            {
                collectibleManager.ClearAllState();
                obstacleManager.ClearAllState();
            }
            // Dispatch comes after any clear, so both managers count trials from zero in the new
            // round.
            collectibleManager.DispatchCollectibles(trialConfig);
            obstacleManager.DispatchObstacleWaves(trialConfig);
        }

        /// <summary>
        /// Destroys any previous environment instance before creating the new one under
        /// environmentContainer. It then applies the configured speed and shows the current score.
        /// </summary>
        private void SetEnvironmentAsset(GoNoGoEnvironmentAsset envAsset)
        {
            if (environment != null)
            {
                Destroy(environment.gameObject);
            }
            environmentAsset = envAsset;
            environment = Instantiate(envAsset.environmentPrefab, environmentContainer);
            environment.Setup();
            environment.SetSpeed((float)gameProperties.Speed);
            RefreshEnvironment();
        }

        /// <summary>
        /// The guard covers UpdateInfo arriving before any environment has been instantiated.
        /// </summary>
        private void RefreshEnvironment()
        {
            if (environment == null)
            {
                return;
            }

            environment.SetScore(collectibleInfoSource.AccuracyCorrectCount);
        }

        private void RespondIfReady()
        {
            // Both a positive limit and a real start time are required.
            if (taskTimeOut > 0 && collectibleInfoSource.StartTime > 0)
            {
                // Epoch times are in milliseconds, hence the division: start 10000 and now 70500
                // give 60.5 s, which exceeds a 60 s limit. The limit is then set to -1 so the
                // abort is requested only once.
                double t = (Epoch.Time - collectibleInfoSource.StartTime) / 1000;
                if (t > taskTimeOut)
                {
                    taskTimeOut = -1;
                    AbortCurrentTask(new AbortRequest { requestType = AbortRequestType.Immediately, reason = "Time limit reached" });
                    return;
                }
            }

            if (responseCallback != null)
            {
                // Either manager's response triggers delivery; the other element of the pair may
                // be null. Both are cleared first, so a response is never delivered twice.
                if (collectibleManager.Response != null || obstacleManager.Response != null)
                {
                    var c = collectibleManager.Response;
                    var o = obstacleManager.Response;
                    collectibleManager.ClearResponse();
                    obstacleManager.ClearResponse();
                    responseCallback((c, o));
                    responseCallback = null;
                }
            }
        }

        /// <summary>
        /// Any collectible result shows text. A sound plays only for a correct collection or for a
        /// collection that should not have happened; a correct skip or a missed collectible stays
        /// silent.
        /// </summary>
        protected override void ShowTrialFeedback(ITaskTrialFeedbackProperties feedback)
        {
            base.ShowTrialFeedback(feedback);
            GoNoGoTaskFeedbackProperties feedbackProps = (GoNoGoTaskFeedbackProperties)feedback;
            if (feedbackProps.HasCollectibleResult)
            {
                if (feedbackProps.CollectibleCorrect)
                {
                    feedbackText.text = "Correct";
                    if (feedbackProps.ShouldCollect)
                    {
                        soundAsset.PlayOneShotAudio(soundAsset.collectedCorrectly, soundAsset.collectCorrectlyVolume * feedbackVolumeScale);
                    }
                }
                else
                {
                    feedbackText.text = "Incorrect";
                    if (!feedbackProps.ShouldCollect)
                    {
                        soundAsset.PlayOneShotAudio(soundAsset.collectedIncorrectly, soundAsset.collectedIncorrectlyVolume * feedbackVolumeScale);
                    }
                }
                StartCoroutine(AnimateFeedback());
            }
        }

        /// <summary>
        /// Fades white text from opaque to clear over about one second of frame time. Pausing does
        /// not hold the fade.
        /// </summary>
        private IEnumerator AnimateFeedback()
        {
            float t = 0;
            while (t < 1)
            {
                feedbackText.color = new Color(1, 1, 1, 1 - t);
                yield return null;
                t += Time.deltaTime;
            }
            feedbackText.color = Color.clear;
        }

        /// <summary>
        /// Stopping the environment means setting its speed to 0; resuming restores the configured
        /// speed. Every subsystem receives the same flag.
        /// </summary>
        public override void Pause(bool b)
        {
            base.Pause(b);

            environment.SetSpeed(b ? 0 : (float)gameProperties.Speed);
            obstacleManager.Pause(b);
            collectibleManager.Pause(b);
            player.Pause(b);
            laneArrows.Pause(b);
        }

        /// <summary>
        /// Maps scripted tutorial keys to player moves, collectible actions, control visibility and
        /// per-subsystem pauses. The pause keys affect only one manager, not the environment or the
        /// player. Unknown keys are ignored.
        /// </summary>
        private void DoTutorialAction(string key)
        {
            switch (key)
            {
                case "MoveUp":
                    player.MoveUp();
                    break;

                case "MoveDown":
                    player.MoveDown();
                    break;

                case "MoveLeft":
                    player.MoveLeft();
                    break;

                case "MoveRight":
                    player.MoveRight();
                    break;

                case "submitStim":
                    collectibleManager.ClickStim();
                    break;

                case "hideStim":
                    collectibleManager.DestroyStim();
                    break;

                case "hideControls":
                    controls.SetActive(false);
                    break;

                case "showControls":
                    controls.SetActive(true);
                    break;

                case "pauseObstacle":
                    obstacleManager.Pause(true);
                    break;

                case "unpauseObstacle":
                    obstacleManager.Pause(false);
                    break;

                case "pauseCollectible":
                    collectibleManager.Pause(true);
                    break;

                case "unpauseCollectible":
                    collectibleManager.Pause(false);
                    break;
            }
        }
    }
}
