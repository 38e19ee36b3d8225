/*
 * Spawns one collectible per trial after a delay counted in unpaused time. It keeps the
 * collectible on screen for a response window and records either a click or a miss as Response,
 * which another component reads and clears. DispatchCollectibles starts AnimateCollectible, which
 * waits, spawns through SpawnCollectible and then waits out the window. A click arriving through
 * OnCollectibleClicked records the response and destroys the object before the window ends. Pause
 * freezes both cumulativeTime and every WaitCoroutine timer. Setup supplies the sound settings
 * that SpawnCollectible hands to each collectible.
 */
using System.Collections;
using BGC.Utility;
using UnityEngine;

namespace GoNoGoGamified
{
    public class CollectibleManager : MonoBehaviour
    {
        [SerializeField] private CoreTutorial.GeneralTutorialSceneObjectSource tutorialSceneObjectSource;

        [Header("Collectibles")]
        [SerializeField] private Collectible prefab;
        [SerializeField] private Transform container;

        /// <summary>
        /// Counts dispatches since the last ClearAllState; it is compared with the trial number so
        /// the same trial does not dispatch twice.
        /// </summary>
        private int totalNumHandled;
        /// <summary>
        /// Set when the collectible spawns; both the click and the miss responses carry it.
        /// </summary>
        private double appearTimeEpoch;
        private Coroutine activeCoroutine;
        private Collectible spawnedCollectible;
        public GoNoGo.GoNoGoCollectibleResponse Response { get; private set; }

        private GoNoGoGameSoundAsset soundAsset;
        private bool playCollectibleAppearSound;
        private bool playClickSound;
        private float shapeVolumeScale = 1f;

        private bool isPaused;
        /// <summary>
        /// Seconds of unpaused play since Setup or ClearAllState; stimulus appear times are
        /// measured against it.
        /// </summary>
        private float cumulativeTime;

        public void Setup(GoNoGoGameSoundAsset soundAsset, bool playCollectibleAppearSound, bool playClickSound, float shapeVolumeScale = 1f)
        {
            this.soundAsset = soundAsset;
            this.playCollectibleAppearSound = playCollectibleAppearSound;
            this.playClickSound = playClickSound;
            this.shapeVolumeScale = shapeVolumeScale;
            cumulativeTime = 0;
        }

        void Update()
        {
            if (!isPaused)
            {
                cumulativeTime += Time.deltaTime;
            }
        }

        /// <summary>
        /// Stops a pending animation and destroys any live collectible, so nothing from an earlier
        /// round can still post a Response after the reset.
        /// </summary>
        public void ClearAllState()
        {
            totalNumHandled = 0;
            appearTimeEpoch = 0;
            cumulativeTime = 0;
            isPaused = false;
            if (activeCoroutine != null)
            {
                StopCoroutine(activeCoroutine);
                activeCoroutine = null;
            }
            if (spawnedCollectible != null)
            {
                Destroy(spawnedCollectible.gameObject);
                spawnedCollectible = null;
            }
            ClearResponse();
        }

        public void ClearResponse()
        {
            Response = null;
        }

        public void DispatchCollectibles(GoNoGo.GoNoGoTaskResponseViewConfig trialConfig)
        {
            // Example: after a clear, trial 1 sees 0 < 1 and dispatches, raising the count to 1; a
            // second call for trial 1 sees 1 < 1 fail and is skipped.
            if (totalNumHandled < trialConfig.TrialNumber)
            {
                activeCoroutine = StartCoroutine(AnimateCollectible(trialConfig.ItemConfig.Trial.CollectibleStimulus, cumulativeTime, trialConfig.ShowPerStimuliTimerBar));
                        totalNumHandled++;
            }
        }

        private IEnumerator AnimateCollectible(GoNoGo.GoNoGoCollectibleStimulus stimulus, float currentTime, bool showStimTimer)
        {
            // Example: AppearTime 5 with cumulativeTime 3.2 waits 1.8 s of unpaused time; a zero
            // or negative result spawns at once.
            float appearTimer = stimulus.AppearTime - currentTime;
            if (appearTimer > 0)
            {
                yield return StartCoroutine(WaitCoroutine(appearTimer));
            }
            spawnedCollectible = SpawnCollectible(stimulus, showStimTimer);
            appearTimeEpoch = Epoch.Time;
            tutorialSceneObjectSource.SetEntry("Collectible", spawnedCollectible.gameObject, false);
            yield return StartCoroutine(WaitCoroutine(stimulus.ResponseDuration));
            // A click destroys the object before the window ends, and Unity then reports the
            // destroyed reference as null, so only an unclicked collectible gets this miss
            // response, marked by a ResponseTimeEpoch of -1.
            if (spawnedCollectible != null)
            {
                Response = new GoNoGo.GoNoGoCollectibleResponse { AppearTimeEpoch = appearTimeEpoch, ResponseTimeEpoch = -1 };
                DestroyStim(spawnedCollectible);
            }
        }

        private Collectible SpawnCollectible(GoNoGo.GoNoGoCollectibleStimulus stimulus, bool showStimTimer)
        {
            Collectible collectible = Instantiate(prefab, container);
            collectible.Setup(stimulus, showStimTimer, soundAsset, playCollectibleAppearSound, shapeVolumeScale);
            collectible.Clicked += OnCollectibleClicked;
            return collectible;
        }

        private void OnCollectibleClicked(Collectible collectible)
        {
            // The mismatch is only logged; the response is still recorded and the clicked object
            // destroyed.
            if (collectible != spawnedCollectible)
            {
                Debug.LogError("Clicked collectible is not active collectible?");
            }
            Response = new GoNoGo.GoNoGoCollectibleResponse
            {
                AppearTimeEpoch = appearTimeEpoch,
                ResponseTimeEpoch = Epoch.Time,
            };

            DestroyStim(collectible);
        }

        public void Pause(bool b)
        {
            isPaused = b;
            if (spawnedCollectible != null)
            {
                spawnedCollectible.Pause(b);
            }
        }

        public void ClickStim()
        {
            if (spawnedCollectible != null)
            {
                spawnedCollectible.Click();
            }
        }

        /// <summary>
        /// With no argument, this acts on the live collectible. The field is not cleared here;
        /// later null checks rely on Unity treating a destroyed object as null.
        /// </summary>
        public void DestroyStim(Collectible collectible = null)
        {
            if (collectible == null)
            {
                collectible = spawnedCollectible;
            }
            if (collectible == null)
            {
                return;
            }

            tutorialSceneObjectSource.RemoveEntry("Collectible");
            Destroy(collectible.gameObject);
        }

        /// <summary>
        /// Time advances only on unpaused frames, so a pause stretches the wait; the loop ends on
        /// the first frame the total reaches seconds.
        /// </summary>
        private IEnumerator WaitCoroutine(float seconds)
        {
            float timer = 0;
            while (timer < seconds)
            {
                if (!isPaused)
                {
                    timer += Time.deltaTime;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Honors the playClickSound flag given to Setup, at the sound asset's own click volume.
        /// </summary>
        public void PlayClickSound()
        {
            if (playClickSound)
            {
                soundAsset.PlayOneShotAudio(soundAsset.click, soundAsset.clickVolume);
            }
        }
    }
}
