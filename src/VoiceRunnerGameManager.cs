/*
 * Runs a runner game for listening trials. Each trial spawns an obstacle ahead of the player that
 * carries the response choices, plays the trial's audio stimulus when the player gets close, and
 * then shows success or failure feedback. Task steps arrive through the overridden setup, listener
 * and feedback methods, and runner-engine spawn events supply the player. The player's distance to
 * the current obstacle, the LevelManager speed and the stimulus duration decide when audio starts,
 * and hasPlayed limits it to once per obstacle. Timing callbacks come in through custom task
 * events and are passed to the player or called when a stimulus starts.
 */
using System;
using System.Collections;
using System.Linq;
using BGC.Audio;
using BGC.MonoUtility;
using BGC.Utility;
using DirectionTask.Input;
using GamifiedRunnerTask.Events;
using GamifiedTask;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;
using Stimuli.BKBSentences;
using TaskPattern;
using UnityEngine;
using UnityEngine.Events;
using VoiceTask;

public class VoiceRunnerGameManager : GameManager, MMEventListener<BGCPlayerSpawnEvent>
{
    IBGCStream[] audioStimulus;
    BGCClipPlayer bGCClipPlayer;
    [SerializeField] GameObject endScreenPopUp;
    [SerializeField] GameObject ObstaclePrefab;
    [SerializeField] Transform obstacleSpawnPoint;

    [SerializeField] Camera gameCamera;

    /// <summary>
    /// A null stageInfo casts to null; Update relies on this before the stage has been set up.
    /// </summary>
    private IRunnerStageInfo RunnerStageInfo => (IRunnerStageInfo)stageInfo;
    private RunnerGamifiedPropertyGroup RunnerProperties => (RunnerGamifiedPropertyGroup)stageInfo?.GamifiedProperties;

    [SerializeField] GameObject HUD;
    protected override void Awake()
    {
        base.Awake();
        bGCClipPlayer = GetComponent<BGCClipPlayer>();

        // Children present at Awake are destroyed, so the manager starts empty; the player is
        // parented here later when it spawns.
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
    }
    protected override void SubscribeToEvents()
    {
        base.SubscribeToEvents();
        TaskEventManager.Instance.Subscribe<Action<double>>(TaskEvent.AddListenerCustom, AddStimulusTimeCallback);
        TaskEventManager.Instance.Subscribe<Action<double>>(TaskEvent.AddListenerCustom2, AddResponseTimeCallback);
        MMEventManager.AddListener(this);
    }
    protected override void UnsubscribeFromEvents()
    {
        base.UnsubscribeFromEvents();
        TaskEventManager.Instance.Unsubscribe<Action<double>>(TaskEvent.AddListenerCustom, AddStimulusTimeCallback);
        TaskEventManager.Instance.Unsubscribe<Action<double>>(TaskEvent.AddListenerCustom2, AddResponseTimeCallback);
        // Also stops the start-delay and stimulus playback coroutines that may still be pending.
        StopAllCoroutines();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        MMEventManager.AddListener(this);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        MMEventManager.RemoveListener(this);
    }

    [Header("Audio")]
    [Tooltip("The AudioSource that plays the feedback sound effects. If left blank, will be created at runtime.")]
    [SerializeField] AudioSource m_feedbackAudioSource;
    [Tooltip("The sound effect that plays on a success.")]
    [SerializeField] AudioClip m_goodClip;
    [Tooltip("The sound effect that plays on a fail.")]
    [SerializeField] AudioClip m_badClip;
    private bool firstTrial = true;
    private ListenRunner player;
    GamifiedRunnerTaskParticleElements particleElements;
    private GamifiedRunnerTaskResponseElementsBKB currentObstacle;
    private float score;
    private Action<int> callback;


    private void Update()
    {
        // Tap input is read until stage info exists, and after that only in Tap mode.
        var readPointer = RunnerStageInfo == null || RunnerStageInfo.InputMode == InputMode.Tap;

        //Tap to input logic
        if (readPointer && Input.GetMouseButtonDown(0))
        {
            var clickPosition = Input.mousePosition;
            // The click is projected 4.5 units in front of the camera and shifted down by 1.5, and
            // the larger axis picks the direction. For example, after the shift x = 2, y = 0.5 is
            // a right move and x = -0.3, y = -1 is a down move.
            clickPosition.z = 4.5f;
            var worldClick = gameCamera.ScreenToWorldPoint(clickPosition);
            worldClick.y -= 1.5f;

            if (Mathf.Abs(worldClick.x) > Mathf.Abs(worldClick.y))
            {
                if (worldClick.x > 0)
                    player.RightStart();
                else
                    player.LeftStart();
            }
            else
            {
                if (worldClick.y > 0)
                    player.UpStart();
                else
                    player.DownStart();
            }
        }

        //Play test stimulus
        if (currentObstacle && !hasPlayed &&
            Vector3.Distance(player.transform.position, currentObstacle.transform.position) <
            (currentObstacle.GetReactionTime()+GetTotalDuration()) * LevelManager.Instance.Speed) //play stim sound when near obstacle
        {
            PlayTrialStimulus();
            hasPlayed = true;
        }
    }

    protected override void SetupScene(IGamifiedTaskStageInfo stageInfo) //level design, obstacles etc
    {
        base.SetupScene(stageInfo);
        LevelManager.Instance.SetupScene(RunnerStageInfo, RunnerProperties);
        LevelManager.Instance.OnGameOver.AddListener(() =>
        {
            EndGame();
        });
        // Captured here as the speed Pause restores on resume; later speed changes are not picked
        // up.
        baseSpeed = LevelManager.Instance.Speed;

        // Each scene setup resets the interval to its start value clamped into min..max; for
        // example, 1500 with a max of 1200 becomes 1200.
        RunnerProperties.postStimInterval = Math.Clamp(RunnerProperties.postStimIntervalStartValue,
            RunnerProperties.postStimIntervalMin,
            RunnerProperties.postStimIntervalMax);

        ObstacleSpawner.Setup(RunnerStageInfo, RunnerProperties);

        // When no feedback source is assigned, a looping-off source is created as a child at the
        // manager's origin.
        if (m_feedbackAudioSource == null)
        {
            m_feedbackAudioSource = new GameObject("Audio Feedback Player").AddComponent<AudioSource>();
            m_feedbackAudioSource.transform.SetParent(transform);
            m_feedbackAudioSource.transform.localPosition = Vector3.zero;
            m_feedbackAudioSource.transform.localEulerAngles = Vector3.zero;
            m_feedbackAudioSource.transform.localScale = Vector3.one;
            m_feedbackAudioSource.loop = false;
        }
        m_feedbackAudioSource.volume = RunnerProperties.GetFeedbackVolumeLinear();
        // The player may not have spawned yet; OnMMEvent applies the same volume when it arrives.
        if (player != null)
        {
            player.SetFeedbackVolume(RunnerProperties.GetFeedbackVolumeLinear());
        }
    }

    protected override void SetupTask(IGamifiedTaskStageInfo stageInfo, ITaskConfig taskConfig)
    {
        base.SetupTask(stageInfo, taskConfig);
        // Any input mode other than Tap switches LevelManager to swipe controls.
        if(RunnerStageInfo.InputMode != InputMode.Tap) LevelManager.Instance.ManageControlScheme(LevelManager.Controls.Swipe);
        LevelManager.Instance.ApplyConfiguration(RunnerProperties);

        // The tutorial hides the HUD; otherwise the HUD is shown and the player's movement stays
        // disabled until a trial needs it.
        if (RunnerStageInfo.EnableTutorial)
        {
            SetupTutorial();
        }
        else
        {
            HUD.SetActive(true);
            if (player != null)
                player.ApplyConfiguration(DirectionMode.None);

            if (player != null)
                player.DisableMovement();
        }
    }
    void SetupTutorial()
    {
        tutorialManager.enabled = true;
        tutorialManager.Initialize(BKBSentencesLibrary.Instance.GetTutorialJson(), this);
        HUD.SetActive(false);
    }
    protected override void SetupTrialResponse(ITaskViewConfig config)
    {
        // During the tutorial, trials spawn no obstacles.
        if (tutorialManager.enabled)
            return;

        // Only the first trial waits, through DoStartDelay's 1 s delay, before its obstacle
        // spawns; later trials spawn at once.
        if (firstTrial) //give time before platforms collide without any trial inputs being given
        {
            StartCoroutine(DoStartDelay(config));

            firstTrial = false;
            return;
        }

        SpawnObstacle(((VoiceTaskResponseViewConfig)config).responses);

        if (player != null)
            player.ApplyConfiguration(DirectionMode.None);

        if (player != null)
            player.DisableMovement();
    }
    protected override void AddListeners(Action<int> callback)
    {
        if (currentObstacle == null) //if lane obstacle hasnt been spawned yet keep callback reference so can be added when obstacle is spawned
        {
            this.callback = callback;
            return;
        }

        currentObstacle.AddListeners(callback);
    }
    protected override void ShowTrialFeedback(ITaskTrialFeedbackProperties feedback)
    {
        // Feedback must be VoiceTaskFeedbackProperties; its boolean result drives the particles,
        // the obstacle, the score and the sound.
        var boolResult = ((VoiceTaskFeedbackProperties)feedback).GetResult();
        particleElements.ShowFeedback(boolResult, false);
        currentObstacle.SuccessFeedback(boolResult);
        // The score moves 0.2 per trial and stays within 0..1: from 0.9, two correct answers give
        // 1.0, and a wrong one after that gives 0.8.
        score += boolResult ? 0.2f : -0.2f;
        score = Mathf.Clamp01(score);
        GamifiedRunnerTask.ScoreCalculator.InvokeScoreChange(score);
        m_feedbackAudioSource.PlayOneShot(boolResult ? m_goodClip : m_badClip);
    }
    protected override void PlayTrialStimulus()
    {
        // Stimulus onset is reported before the audio null check, so a time is recorded even when
        // there is no audio.
        stimTimeCallback(Epoch.Time);
        player.ApplyConfiguration(DirectionMode.None);

        if (audioStimulus == null)
        {
            Debug.Log("no stimulus");
            return;
        }

        Debug.Log("Play stimulus");

        StartCoroutine(DoPlayAudioStimulus());
        if (particleElements)
            particleElements.PlayStimulus(GetTotalDuration());
    }
    private IEnumerator DoPlayAudioStimulus()
    {
        // Streams play back to back. Null entries are skipped, and each stream is reset so a
        // replayed stream starts from its beginning.
        foreach (var stim in audioStimulus)
        {
            if (stim != null)
            {
                bGCClipPlayer.Stop(fade: false);
                stim.Reset();
                bGCClipPlayer.PlayStream(stim, fade: false, callback: null);
                while (bGCClipPlayer.IsPlaying)
                {
                    yield return null;
                }
            }
        }
    }

    private float GetTotalDuration()
    {
        // A missing stimulus counts as 3 s: two streams of 1.2 s plus one null entry give 5.4 s.
        if (audioStimulus == null)
            return 3f;

        float duration = 0f;
        foreach (var stim in audioStimulus)
        {
            duration += stim != null ? (float) stim.Duration() : 3f;
        }
        return duration;
    }
    //Event
    public void OnMMEvent(BGCPlayerSpawnEvent spawnEvent)
    {
        if (!spawnEvent.SpawnedCharacters.Any())
        {
            Debug.LogError("Expected a playable character in the SpawnedCharacters collection but no entries found. Ensure that whatever is triggering the BGCPlayerSpawnEvent is including valid data.");
            return;
        }

        // Only the first spawned character is used.
        var character = spawnEvent.SpawnedCharacters.First();

        Debug.Log("PLAYER SPAWN");

        // This is a direct cast, so a spawned character of another type throws
        // InvalidCastException.
        player = (ListenRunner) character;
        player.transform.SetParent(transform);

        particleElements = character.GetComponentInChildren<GamifiedRunnerTaskParticleElements>();

        // Before stage setup the properties are absent, so the player only has its movement
        // disabled.
        if (RunnerProperties != null) {
            player.SetFeedbackVolume(RunnerProperties.GetFeedbackVolumeLinear());
            player.ApplyConfiguration(RunnerStageInfo.StimulusDirection.DirectionMode);
        }

        player.DisableMovement();
    }
    protected override void EndGame()
    {
        base.EndGame();
        MMEventManager.RemoveListener(this);
        endScreenPopUp.SetActive(true);
    }

    protected override void SetupTrialStimulus(ITaskViewConfig config)
    {
        if (config == null)
            return;

        audioStimulus = ((VoiceTaskStimulusViewConfig)config).GetStimulus();
    }

    protected override void NextTask(bool confirmedQuit)
    {
        var showEndScreen = RunnerProperties.GameOptionCollection
            .GetFirstOfType<GamifiedOptionEndRunner>();
        
        Debug.Log("next task");
        // A normal finish with an end-runner option shows the end screen only when ShowEndScreen
        // is set, and does not advance the task here; a confirmed quit, or no such option, hands
        // off to the base.
        if (!confirmedQuit && showEndScreen != null)
        {
            if (showEndScreen.ShowEndScreen)
            {
                endScreenPopUp.SetActive(true);
            }
        }
        else
        {
            base.NextTask(confirmedQuit);
        }
    }

    void SpawnObstacle(string[] responses)
    {
        // postStimInterval and the inter-trial time are in milliseconds and are converted to
        // seconds.
        var stimOnsetToResponse = (float)(RunnerProperties.postStimInterval / 1000d);
        var responseIntervalTime =
            (float)(RunnerStageInfo.TrialIntervalMs.GetInterTrialTime() / 1000d) + stimOnsetToResponse;

        responseIntervalTime += GetTotalDuration();

        // The obstacle is placed ahead by speed × (inter-trial + post-stim + audio) seconds. At
        // speed 10 with 1 s, 0.5 s and 2 s, it spawns 35 units ahead of the player.
        var startPos = new Vector3(0, obstacleSpawnPoint.position.y,
            player.transform.position.z + (LevelManager.Instance.Speed * responseIntervalTime));

        var spawn = Instantiate(ObstaclePrefab, startPos,
            ObstaclePrefab.transform.rotation);
        spawn.transform.SetParent(obstacleSpawnPoint);

        currentObstacle = spawn.GetComponent<GamifiedRunnerTaskResponseElementsBKB>();
        currentObstacle.SetResponses(responses);
        currentObstacle.SetPlayer(player);

        var timeOutDuration = RunnerStageInfo.TimeOutTime.GetTimeOutTime() / 1000f;
        // Freezing before the obstacle is enabled only when a timeout is in use and is longer than
        // the reaction window.
        var enableFreeze = RunnerStageInfo.UseTimeOut && timeOutDuration > stimOnsetToResponse;
        
        currentObstacle.SetReactionTime(stimOnsetToResponse);
        currentObstacle.StopBeforeObstacle(enableFreeze, timeOutDuration); 
        // Attaches any callback that AddListeners saved before this obstacle existed.
        currentObstacle.AddListeners(callback);

        // Cleared so that Update plays the stimulus again for the new obstacle.
        hasPlayed = false;
    }

    IEnumerator DoStartDelay(ITaskViewConfig config)
    {
        yield return new WaitForSeconds(1);

        SpawnObstacle(((VoiceTaskResponseViewConfig)config).responses);

        if (player != null)
            player.ApplyConfiguration(DirectionMode.None);

        if (player != null)
            player.DisableMovement();
    }

    public ListenRunner GetPlayer()
    {
        return player;
    }
    public override void LockInput(bool b)
    {
        base.LockInput(b);
        // Unlocking reapplies DirectionMode.None to the player; locking disables its movement.
        if (!IsInputLocked)
        {
            player.ApplyConfiguration(DirectionMode.None);
            
        }
        else
        {
            player.DisableMovement();
            
        } 
    }
    public override string GetInputString()
    {
        if(RunnerStageInfo.InputMode != InputMode.Tap)
            return "Swipe";
        else
            return "Tap";
    }
    private float baseSpeed;
    public override void Pause(bool b)
    {
        base.Pause(b);
        // Pausing sets the speed to 0, and resuming restores the speed captured in SetupScene.
        LevelManager.Instance.SetSpeed(IsPaused ? 0 : baseSpeed);
    }

    //callback to return time taken to respond
    void AddResponseTimeCallback(Action<double> callback)
    {
        // The response callback is dropped if no player has spawned yet.
        if (player)
        {
            player.SetResponseCallback(callback);
            Debug.Log("set response callback");
        }
    }
    /// <summary>
    /// Set through the AddListenerCustom event; PlayTrialStimulus calls it with Epoch.Time at
    /// stimulus onset.
    /// </summary>
    Action<double> stimTimeCallback;
    void AddStimulusTimeCallback(Action<double> callback)
    {
        stimTimeCallback = callback;
    }

    /// <summary>
    /// Cleared by SpawnObstacle and set by Update after the stimulus starts, so each obstacle
    /// triggers it once.
    /// </summary>
    bool hasPlayed;
}
