/*
 * Plays audio stimuli for the MART, SMET and Listening trial modes on indexed audio sources and
 * mixer channels, driving a timeline and button feedback through the stage manager. SetupTrial
 * keeps the config, cues every clip and builds buttons in a coroutine that ends by setting
 * TrialSetupCompleted; RunTrial starts the mode's coroutine; DismissTrial and ResetForNewTrial
 * both end in ClearAll. Each clip set plays through PlayClipsInParallelAndWait, which starts one
 * PlayClip coroutine per clip and advances PlaybackTime frame by frame. Waits go through
 * pause-aware helpers, playback loops stop or fade once earlyFadeOutRequested is set, and tutorial
 * callbacks poll the public status flags.
 */
using BGC.Audio;
using Cysharp.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using SOM.Core;
using System;

namespace SOM.Game
{
    public class SOMStimulusManager : MonoBehaviour
    {
        [SerializeField] private StageManager stageManager;

        [Header("Audio")]
        [SerializeField] private AudioMixer audioMixer;
        /// <summary>
        /// Indexed by a clip's instrumentIndex and by trackIndex in the level meter; the mixer
        /// parameter for source i is named by the string of i + 1, so source 0 uses "1".
        /// </summary>
        [SerializeField] private List<AudioSource> audioSources;

        /// <summary>
        /// PlayClip coroutines of the set being played; StopAllClips stops and clears them.
        /// </summary>
        private List<Coroutine> audioCoroutines = new List<Coroutine>();
        private float currentClipTimeOffset;

        #region Tutorial
        private List<Coroutine> tutorialWaitCoroutines = new List<Coroutine>();
        #endregion

        #region Properties

        public bool IsPaused { get; set; }
        public float PlaybackTime { get; private set; }
        /// <summary>
        /// Maps playback time onto the set's own timing: with startTime 10, fadeInDuration 2 and
        /// padSilenceBefore 1 the offset is 7, so PlaybackTime 3 gives ClipTime 10.
        /// </summary>
        public float ClipTime => PlaybackTime + currentClipTimeOffset;
        public bool TrialSetupCompleted { get; private set; }
        public bool StimulusStarted { get; private set; }
        public bool StimulusFinished { get; private set; }
        /// <summary>
        /// Set in SMET when the loop reaches the last clip set, after any gap and before that set
        /// plays.
        /// </summary>
        public bool SmetEarlyResponsePointReached { get; private set; }
        #endregion

        private Coroutine trialSetupCoroutine;
        private ISomStimulusConfig config;
        private ISomMartStimulusConfig martConfig;
        private ISomSmetStimulusConfig smetConfig;
        private ISomListeningStimulusConfig listeningConfig;

        private Coroutine trialRoutine;

        #region Listening
        /// <summary>
        /// −1 means nothing is playing. In Listening a click writes the index the trial loop waits
        /// for; in SMET it holds the clip set index; the level meter and the clip-changed callback
        /// compare against it.
        /// </summary>
        private int currentlyPlayingButtonIndex;
        #endregion

        #region Early Fade-Out
        /// <summary>
        /// Set by RequestFadeOut and cleared only by ClearAll, so once set it cuts short every
        /// later wait that honours it and fades out any clip still playing.
        /// </summary>
        private bool earlyFadeOutRequested;
        #endregion

        #region VU Meter
        private float[] samplesBuffer = new float[32];
        #endregion

        #region Unity Methods
        void Awake()
        {
            ClearAll();
        }

        #endregion

        private void ClearAll()
        {
            config = null;

            martConfig = null;
            smetConfig = null;
            listeningConfig = null;

            TrialSetupCompleted = false;
            // Stopping the setup and trial coroutines keeps either from resuming on a later frame
            // with the cleared configs.
            if (trialSetupCoroutine != null)
            {
                StopCoroutine(trialSetupCoroutine);
            }
            if (trialRoutine != null)
            {
                StopCoroutine(trialRoutine);
            }

            StimulusStarted = false;
            SmetEarlyResponsePointReached = false;
            StimulusFinished = false;

            PlaybackTime = 0f;
            currentClipTimeOffset = 0f;

            currentlyPlayingButtonIndex = -1;
            earlyFadeOutRequested = false;

            // Stops the per-clip coroutines and every source, and drops pending tutorial callbacks
            // without invoking them.
            StopAllClips();
            StopAllTutorialCoroutines();
        }

        public void ResetForNewTrial()
        {
            ClearAll();
        }

        /// <summary>
        /// The as casts leave the views that do not match null, so config must implement the
        /// interface matching its Mode or setup fails on a null view.
        /// </summary>
        public void SetupTrial(ISomStimulusConfig config)
        {
            this.config = config;

            martConfig = config as ISomMartStimulusConfig;
            smetConfig = config as ISomSmetStimulusConfig;
            listeningConfig = config as ISomListeningStimulusConfig;

            // Setup spans frames because button creation can; callers wait for TrialSetupCompleted
            // before RunTrial.
            trialSetupCoroutine = StartCoroutine(SetupTrialRoutine());
        }

        private IEnumerator SetupTrialRoutine()
        {
            #region Setup Stimulus
            SetupStims();
            #endregion
            #region Setup Buttons
            yield return SetupButtons();
            #endregion
            #region Notify manager that stimulus has finished its setup
            TrialSetupCompleted = true;
            #endregion
        }

        /// <summary>
        /// Cues each clip set in order; sets sharing an instrument index reuse one source, so the
        /// last set prepared is the one left on it, and PlayClip assigns its own clip again before
        /// playing.
        /// </summary>
        private void SetupStims()
        {
            switch (config.Mode)
            {
                case SomTaskType.MART:
                    PrepareClips(martConfig.ClipSet);
                    break;
                case SomTaskType.SMET:
                    for (int i = 0; i < smetConfig.ClipSets.Count; i++)
                    {
                        PrepareClips(smetConfig.ClipSets[i]);
                    }
                    break;
                case SomTaskType.Listening:
                    for (int i = 0; i < listeningConfig.ClipSets.Count; i++)
                    {
                        PrepareClips(listeningConfig.ClipSets[i]);
                    }
                    break;
            }
        }

        private IEnumerator SetupButtons()
        {
            // The button manager is created for the mode on first need; only Listening builds
            // buttons here, as slots, and setup waits for that coroutine.
            stageManager.CreateButtonManagerIfNotExist(config.Mode);
            stageManager.ButtonManager.AddListener(OnButtonClicked);

            switch (config.Mode)
            {
                case SomTaskType.MART:
                case SomTaskType.SMET:
                    break;
                case SomTaskType.Listening:
                    yield return stageManager.CreateButtonsRoutine(listeningConfig.Buttons, asSlots: true);
                    break;
            }
        }

        public void OnShowInstructions()
        {
        }

        /// <summary>
        /// Requires SetupTrial first; a mode outside the three throws NotImplementedException.
        /// </summary>
        public void RunTrial()
        {
            switch (config.Mode)
            {
                case SomTaskType.MART:
                    trialRoutine = StartCoroutine(RunMartTrial());
                    break;
                case SomTaskType.SMET:
                    trialRoutine = StartCoroutine(RunSmetTrial());
                    break;
                case SomTaskType.Listening:
                    trialRoutine = StartCoroutine(RunListeningTrial());
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        private IEnumerator RunMartTrial()
        {
            StimulusStarted = true;
            stageManager.SetTimelineVisible(true);
            // StimulusFinished waits for the full play time, or for the early fade when one is
            // requested.
            yield return PlayClipsInParallelAndWait(martConfig.ClipSet);

            StimulusFinished = true;
        }

        private IEnumerator RunSmetTrial()
        {
            #region Initial Delay
            if (smetConfig.InitialStimulusDelay > 0f)
            {
                // A fade-out request ends this delay at once, and the loop below then stops before
                // playing any set.
                yield return WaitForSecondsAndIfPaused(smetConfig.InitialStimulusDelay, true);
            }
            #endregion

            StimulusStarted = true;
            ButtonManagerSMET smetButtonManager = stageManager.ButtonManager as ButtonManagerSMET;
            for (int clipSetIndex = 0; clipSetIndex < smetConfig.ClipSets.Count; clipSetIndex++)
            {
                #region Between Stimuli Delay
                // The gap comes only between sets, never before the first; during it the timeline
                // is hidden and the button manager is told nothing is playing.
                if (clipSetIndex != 0)
                {
                    if (smetConfig.BetweenStimuliDelay > 0f)
                    {
                        stageManager.SetTimelineVisible(false);
                        smetButtonManager?.NotifyNothingPlaying();

                        yield return WaitForSecondsAndIfPaused(smetConfig.BetweenStimuliDelay, true);
                    }
                }
                #endregion

                #region Early Response Point
                // With 3 clip sets the flag is raised at index 2, once the second gap has passed.
                if (clipSetIndex == smetConfig.ClipSets.Count - 1)
                {
                    SmetEarlyResponsePointReached = true;
                }
                #endregion

                #region Stop Requests
                // Checked after the gap and after the early response flag, so a request during a
                // gap skips all remaining sets, and the flag can already be set when the last set
                // is skipped.
                if (earlyFadeOutRequested)
                {
                    break;
                }
                #endregion

                currentlyPlayingButtonIndex = clipSetIndex;
                stageManager.SetTimelineVisible(true);
                smetButtonManager?.NotifyPlayingButton(clipSetIndex);

                yield return PlayClipsInParallelAndWait(smetConfig.ClipSets[clipSetIndex]);
                // PlayClipsInParallelAndWait returns after the set's total play time, not after
                // its PlayClip coroutines, so any still running are stopped before the next set
                // starts.
                StopAllClips();
            }
            stageManager.SetTimelineVisible(false);
            currentlyPlayingButtonIndex = -1;

            StimulusFinished = true;
        }

        /// <summary>
        /// Never ends by itself: it serves button presses until DismissTrial or ClearAll stops it.
        /// StimulusFinished is set once every button's set has played at least once; e.g. with 3
        /// buttons pressed 0, 0, 2, 1 it is set after the fourth play.
        /// </summary>
        private IEnumerator RunListeningTrial()
        {
            ButtonManagerListening listeningButtonManager = stageManager.ButtonManager as ButtonManagerListening;

            bool[] isClipSetPlayed = new bool[listeningConfig.ClipSets.Count];
            int isClipSetPlayedCount = 0;
            while (true)
            {
                listeningButtonManager?.NotifyWaitingForButtonPress();
                // Waits, pause-aware, for HandleButtonClick to write an index of 0 or more.
                while (currentlyPlayingButtonIndex < 0)
                {
                    yield return WaitOneFrameAndIfPaused();
                }

                StimulusStarted = true;
                stageManager.SetTimelineVisible(true);
                listeningButtonManager?.NotifyPlayingButton(currentlyPlayingButtonIndex);
                // The index is copied because a click during playback overwrites the field; the
                // reset to −1 after the set then discards that click instead of queueing it.
                int playedButtonIndex = currentlyPlayingButtonIndex;

                yield return PlayClipsInParallelAndWait(listeningConfig.ClipSets[playedButtonIndex]);

                StopAllClips();
                // Replays of a set already heard do not count toward finishing.
                if (!isClipSetPlayed[playedButtonIndex])
                {
                    isClipSetPlayed[playedButtonIndex] = true;
                    isClipSetPlayedCount++;

                    // all of the clip sets (one for each button) have finished playing, so the stim has finished
                    listeningButtonManager?.NotifyButtonCompleted(playedButtonIndex);
                    if (isClipSetPlayedCount >= isClipSetPlayed.Length)
                    {
                        StimulusFinished = true;
                    }
                }
                currentlyPlayingButtonIndex = -1;
            }
        }

        #region Buttons
        private void OnButtonClicked(int buttonIndex)
        {
            // Real clicks are ignored in tutorials, where DoTutorialButtonClick drives the same
            // handling.
            if (!config.IsTutorial)
            {
                HandleButtonClick(buttonIndex);
            }
        }

        #region Tutorial
        public void DoTutorialButtonClick(int buttonIndex)
        {
            HandleButtonClick(buttonIndex);
        }

        public void DoTutorialCorrectButtonClick()
        {

        }

        public void DoTutorialIncorrectButtonClick()
        {

        }
        #endregion



        private void HandleButtonClick(int buttonIndex)
        {
            if (config.Mode == SomTaskType.Listening)
            {
                // Only Listening reacts; in MART and SMET a click changes nothing here.
                currentlyPlayingButtonIndex = buttonIndex;
            }
        }
        #endregion

        #region Early Response Point
        public void RequestFadeOut()
        {
            // The flag stays set until ClearAll and affects every running loop that checks it.
            earlyFadeOutRequested = true;
        }
        #endregion

        public void OnTrialResponseWindowFinishing()
        {
        }

        /// <summary>
        /// Reads config.Mode, so it needs a config from SetupTrial; ClearAll afterwards stops
        /// everything else.
        /// </summary>
        public void DismissTrial()
        {
            if (trialRoutine != null)
            {
                StopCoroutine(trialRoutine);
            }

            switch (config.Mode)
            {
                case SomTaskType.MART:
                case SomTaskType.SMET:
                    break;
                case SomTaskType.Listening:
                    break;
            }

            ClearAll();
        }

        #region Audio
        /// <summary>
        /// Cues each source silently: volume 0, Play, seek to the set's start time, then Pause,
        /// leaving it positioned for PlayClip.
        /// </summary>
        private void PrepareClips(SomStimulusClipsInfo clips)
        {
            for (int j = 0; j < clips.clipInfos.Length; j++)
            {
                SomStimulusClipsInfo.ClipInfo clipInfo = clips.clipInfos[j];
                AudioSource audioSource = audioSources[clipInfo.instrumentIndex];

                // volumeModifier goes to the source's mixer parameter; GetCurrentOutputLevel reads
                // it back and adds it to a decibel value.
                audioMixer.SetFloat($"{clipInfo.instrumentIndex + 1}", clipInfo.volumeModifier);

                audioSource.clip = clipInfo.audioClip;
                audioSource.volume = 0f;
                audioSource.Play();
                audioSource.time = clips.CalcAudioSourceStartTime();
                audioSource.Pause();
            }
        }

        /// <summary>
        /// Starts every clip's coroutine in the same frame, then runs the timeline for the set's
        /// total play time, regardless of when the clip coroutines end.
        /// </summary>
        private IEnumerator PlayClipsInParallelAndWait(SomStimulusClipsInfo clips)
        {
            // Start all clips first
            for (int i = 0; i < clips.clipInfos.Length; i++)
            {
                Coroutine routine = StartCoroutine(PlayClip(
                    clips.clipInfos[i],
                    clips.timing
                ));
                audioCoroutines.Add(routine);
            }

            float totalPlayTime = clips.CalcTotalPlayTime();
            stageManager.SetTimelineMaxTime(totalPlayTime);

            currentClipTimeOffset = clips.timing.startTime - clips.timing.fadeInDuration - clips.timing.padSilenceBefore;
            PlaybackTime = 0f;
            // PlaybackTime grows by the last frame's deltaTime after each wait; frames spent
            // paused inside the wait are not added, only the frame that ends it.
            while (PlaybackTime < totalPlayTime)
            {
                stageManager.SetTimelineCurrentTime(PlaybackTime);

                // Check for stop request
                if (earlyFadeOutRequested)
                {
                    break;
                }

                yield return WaitOneFrameAndIfPaused();
                PlaybackTime += Time.deltaTime;
            }

            #region Early Fade-Out
            // On a request the timeline keeps moving for the early fade length, capped by the time
            // left; e.g. total 20, PlaybackTime 18.5 and EarlyFadeOutDuration 3 give 1.5 seconds.
            // The clips fade on their own in parallel.
            if (earlyFadeOutRequested)
            {
                float curFadeOutTime = 0f;
                float fadeOutDuration = Mathf.Min(config.EarlyFadeOutDuration, totalPlayTime - PlaybackTime);

                while (curFadeOutTime < fadeOutDuration)
                {
                    stageManager.SetTimelineCurrentTime(PlaybackTime);

                    yield return WaitOneFrameAndIfPaused();
                    curFadeOutTime += Time.deltaTime;
                    PlaybackTime += Time.deltaTime;
                }
            }
            #endregion

            stageManager.SetTimelineCurrentTime(PlaybackTime);
        }

        /// <summary>
        /// Runs one clip through cueing, optional silence before, a linear fade-in, the hold from
        /// startTime to endTime, a linear fade-out, optional silence after, then Stop. t counts
        /// seconds from the start of the fade-in phase.
        /// </summary>
        private IEnumerator PlayClip(SomStimulusClipsInfo.ClipInfo clipInfo, SomStimulusClipsInfo.TimingInfo timing)
        {
            AudioSource audioSource = audioSources[clipInfo.instrumentIndex];

            audioMixer.SetFloat($"{clipInfo.instrumentIndex + 1}", clipInfo.volumeModifier);

            audioSource.clip = clipInfo.audioClip;
            if (clipInfo.mute)
            {
                yield break;
            }

            float startTime = timing.startTime;
            float endTime = timing.endTime;
            float fadeInDuration = timing.fadeInDuration;
            float fadeOutDuration = timing.fadeOutDuration;
            float audioSourceStartTime = timing.CalcAudioSourceStartTime();

            #region Prepare
            audioSource.volume = 0f;
            audioSource.Play();
            audioSource.time = audioSourceStartTime;
            audioSource.Pause();
            #endregion

            #region Pad Silence Before
            if (timing.padSilenceBefore > 0f)
            {
                yield return WaitForSecondsAndIfPaused(timing.padSilenceBefore, true);
            }
            #endregion

            // When startTime is shorter than the fade-in, playback begins partway through the
            // fade; e.g. startTime 1 and fadeInDuration 3 give a 2 second delay, and the source
            // starts at volume about 2/3.
            float delayBeforeFadeIn = Mathf.Max(0f, fadeInDuration - startTime);
            // adjust when the clip starts playing before the fade-in starts such that it starts exactly at the start time
            if (delayBeforeFadeIn < 1e-5f)
            {
                audioSource.Play();
                audioSource.time = audioSourceStartTime;
            }

            float t = 0f;
            #region Fade-In
            // Skipping a near-zero fade avoids dividing by it in the volume ramp.
            if (fadeInDuration > 1e-5f)
            {
                while (t < fadeInDuration)
                {
                    if (!audioSource.isPlaying && t >= delayBeforeFadeIn)
                    {
                        audioSource.Play();
                        audioSource.time = audioSourceStartTime;
                    }
                    audioSource.volume = t / fadeInDuration;

                    if (earlyFadeOutRequested)
                    {
                        yield return EarlyFadeOut(audioSource, audioSource.volume, config.EarlyFadeOutDuration);
                        yield break;
                    }

                    yield return WaitOneFrameAndIfPaused(audioSource);
                    t += Time.deltaTime;
                }
            }
            #endregion

            // Covers a skipped fade-in, or a delay that never elapsed within it, so the hold
            // always plays.
            if (!audioSource.isPlaying)
            {
                audioSource.Play();
                audioSource.time = audioSourceStartTime;
            }
            // t carries on from the fade-in, so a frame's overshoot there shortens the hold by the
            // same amount.
            audioSource.volume = 1f;
            // Remaining time within the selection
            while (t < fadeInDuration + (endTime - startTime))
            {
                if (earlyFadeOutRequested)
                {
                    yield return EarlyFadeOut(audioSource, audioSource.volume, config.EarlyFadeOutDuration);
                    yield break;
                }

                yield return WaitOneFrameAndIfPaused(audioSource);
                t += Time.deltaTime;
            }

            #region Fade-Out
            if (fadeOutDuration > 1e-5f)
            {
                while (t < fadeInDuration + (endTime - startTime) + fadeOutDuration)
                {
                    // Seconds into the fade-out; e.g. fadeOutDuration 2 and progress 0.5 give
                    // volume 0.75.
                    float fadeOutProgress = t - fadeInDuration - (endTime - startTime);
                    audioSource.volume = 1f - (fadeOutProgress / fadeOutDuration);

                    if (earlyFadeOutRequested)
                    {
                        // The early fade is capped at what is left of the planned fade-out, so it
                        // never ends later than that would.
                        yield return EarlyFadeOut(audioSource, audioSource.volume, Mathf.Min(config.EarlyFadeOutDuration, fadeOutDuration - fadeOutProgress));
                        yield break;
                    }

                    yield return WaitOneFrameAndIfPaused(audioSource);
                    t += Time.deltaTime;
                }
            }
            #endregion

            // Ensure final fade-out
            audioSource.volume = 0f;

            #region Pad Silence After
            // The silence after keeps the coroutine alive and ends early on a fade request.
            if (timing.padSilenceAfter > 0f)
            {
                yield return WaitForSecondsAndIfPaused(timing.padSilenceAfter, true);
            }
            #endregion

            audioSource.Stop();
        }

        /// <summary>
        /// Fades from the current volume at a fixed rate of one full volume per fadeOutDuration, so
        /// a partial volume ends sooner: from 0.6 over 1.5 seconds it takes about 0.9 seconds. It
        /// yields plain frames, so it keeps fading while IsPaused is set; a duration under 1e-4
        /// stops at once.
        /// </summary>
        private IEnumerator EarlyFadeOut(AudioSource audioSource, float initialVolume, float fadeOutDuration)
        {
            if (fadeOutDuration < 1e-4)
            {
                audioSource.Stop();
                yield break;
            }

            float fadeOutSpeed = 1f / fadeOutDuration;

            float volume = initialVolume;
            while (volume > 0f)
            {
                audioSource.volume = volume;

                yield return null;

                volume -= fadeOutSpeed * Time.deltaTime;
            }

            audioSource.volume = 0f;
            audioSource.Stop();
        }

        /// <summary>
        /// Stops every source, not only those of the current set, after stopping all clip
        /// coroutines.
        /// </summary>
        private void StopAllClips()
        {
            for (int i = 0; i < audioCoroutines.Count; i++)
            {
                StopCoroutine(audioCoroutines[i]);
            }
            for (int i = 0; i < audioSources.Count; i++)
            {
                audioSources[i].Stop();
            }
            audioCoroutines.Clear();
        }

        /// <summary>
        /// Returns decibels within −80 to 0, with −80 for a track out of range, for a buttonIndex
        /// that is not the one playing, or when the mixer parameter cannot be read; buttonIndex −1
        /// skips the button check.
        /// </summary>
        public float GetCurrentOutputLevel(int trackIndex, int buttonIndex = -1)
        {
            if (trackIndex < 0 || trackIndex >= audioSources.Count)
            {
                return -80f;
            }
            if (buttonIndex >= 0 && buttonIndex != currentlyPlayingButtonIndex)
            {
                return -80f;
            }

            if (audioMixer.GetFloat($"{trackIndex + 1}", out float volumeModifier))
            {
                return GetCurrentOutputLevel(trackIndex, volumeModifier);
            }
            else
            {
                return -80f;
            }
        }

        /// <summary>
        /// Root mean square of 32 output samples from channel 0, weighted by the source volume, in
        /// decibels relative to 1 plus the mixer modifier. E.g. all samples 0.5 at volume 1 give
        /// RMS 0.5, about −6.02 dB, or −9.02 with modifier −3. All-zero samples give minus
        /// infinity, clamped to −80.
        /// </summary>
        private float GetCurrentOutputLevel(int trackIndex, float volumeModifier)
        {
            if (audioSources[trackIndex].isPlaying)
            {
                audioSources[trackIndex].GetOutputData(samplesBuffer, 0); // fill array with samples
                float sum = 0f;
                for (int i = 0; i < samplesBuffer.Length; i++)
                {
                    sum += samplesBuffer[i] * samplesBuffer[i]; // sum squared samples
                }

                // The volume scales the summed squares, so the RMS scales by its square root:
                // volume 0.25 halves it, about −6 dB.
                sum *= audioSources[trackIndex].volume;

                float rmsVal = Mathf.Sqrt(sum / samplesBuffer.Length);

                float refDb = 1f;
                return Mathf.Clamp(20f * Mathf.Log10(rmsVal / refDb) + volumeModifier, -80f, 0f);
            }
            else
            {
                return -80f;
            }
        }
        #endregion

        #region Utiltity
        /// <summary>
        /// Counts only unpaused time, since each paused stretch adds just the deltaTime of the
        /// frame that ends it; it can end early on a fade request.
        /// </summary>
        private IEnumerator WaitForSecondsAndIfPaused(float seconds, bool breakWhenEarlyFadeOutRequested)
        {
            float t = 0f;
            while (t < seconds)
            {
                if (breakWhenEarlyFadeOutRequested && earlyFadeOutRequested)
                {
                    yield break;
                }

                yield return WaitOneFrameAndIfPaused();
                t += Time.deltaTime;
            }
        }

        /// <summary>
        /// The do-while always yields at least one frame, then keeps yielding while IsPaused is
        /// set.
        /// </summary>
        private IEnumerator WaitOneFrameAndIfPaused()
        {
            do
            {
                yield return null;
            } while (IsPaused);
        }

        /// <summary>
        /// Pauses the source while IsPaused is set and unpauses it afterwards only if it was
        /// playing on entry, so a source still waiting out its fade-in delay stays paused.
        /// </summary>
        private IEnumerator WaitOneFrameAndIfPaused(AudioSource audioSource)
        {
            bool wasPlaying = audioSource.isPlaying;
            do
            {
                // "really paused". e.g. is not "pausing"
                if (IsPaused && audioSource.isPlaying)
                {
                    audioSource.Pause();
                }
                yield return null;
            } while (IsPaused);

            // resume playback, if needed
            if (wasPlaying && !audioSource.isPlaying)
            {
                audioSource.UnPause();
            }
        }
        #endregion

        #region Tutorial
        private void StopAllTutorialCoroutines()
        {
            for (int i = 0; i < tutorialWaitCoroutines.Count; i++)
            {
                StopCoroutine(tutorialWaitCoroutines[i]);
            }
            tutorialWaitCoroutines.Clear();
        }

        /// <summary>
        /// The callback runs once, on the first frame StimulusStarted is true; ClearAll stops the
        /// wait, dropping the callback if it has not fired.
        /// </summary>
        public void AddStimStartedCallback(Action callback)
        {
            Coroutine routine = StartCoroutine(
                WaitForConditionRoutine(() => StimulusStarted, callback)
            );
            tutorialWaitCoroutines.Add(routine);
        }

        public void AddStimFinishedCallback(Action callback)
        {
            Coroutine routine = StartCoroutine(
                WaitForConditionRoutine(() => StimulusFinished, callback)
            );
            tutorialWaitCoroutines.Add(routine);
        }

        public void AddStimClipChangedCallback(Action callback)
        {
            // Snapshot taken at registration; the callback fires on the next change, such as −1 to
            // 2 when a button starts playing or back to −1 when it ends.
            int currentButtonIndex = currentlyPlayingButtonIndex;
            Coroutine routine = StartCoroutine(
                WaitForConditionRoutine(() => currentlyPlayingButtonIndex != currentButtonIndex, callback)
            );
            tutorialWaitCoroutines.Add(routine);
        }

        private IEnumerator WaitForConditionRoutine(Func<bool> predicate, Action callback)
        {
            yield return new WaitUntil(predicate);
            callback?.Invoke();
        }
        #endregion
    }
}
