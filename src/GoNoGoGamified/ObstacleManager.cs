using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using GoNoGo;
using UnityEngine;

namespace GoNoGoGamified
{
    /// <summary>
    /// Runs the navigation waves on a pausable clock (seconds since Setup or ClearAllState): each
    /// shared navigation stimulus arrives at its appear time as a wave of obstacles, and when its
    /// response duration is over the moves the player made since then become its response (time of
    /// the last move, -1 without one). A wrong answer crashes into the wave.
    /// </summary>
    public class ObstacleManager : MonoBehaviour
    {
        private Player player;
        private GoNoGoEnvironmentAsset environmentAsset;
        private GoNoGoGameSoundAsset soundAsset;
        private float laneWidth;
        private float speed;
        private float crashVolumeScale = 1f;

        private bool isPaused;
        private float cumulativeTime;
        private List<GoNoGoNavigationStimulus> navStimuli;
        private int nextIndex;
        private GoNoGoNavigationStimulus activeStim;
        private int firstMove;
        private double appearTimeEpoch;
        private readonly List<Obstacle> wave = new List<Obstacle>();

        public GoNoGoNavResponse Response { get; private set; }

        public void Setup(Player player, GoNoGoEnvironmentAsset environmentAsset, GoNoGoGameSoundAsset soundAsset, float laneWidth, float speed, float crashVolumeScale)
        {
            this.player = player;
            this.environmentAsset = environmentAsset;
            this.soundAsset = soundAsset;
            this.laneWidth = laneWidth;
            this.speed = speed;
            this.crashVolumeScale = crashVolumeScale;
            cumulativeTime = 0;
        }

        public void ClearAllState()
        {
            cumulativeTime = 0;
            isPaused = false;
            navStimuli = null;
            nextIndex = 0;
            activeStim = null;
            ClearWave();
            ClearResponse();
        }

        public void ClearResponse()
        {
            Response = null;
        }

        /// <summary>
        /// Takes the trial's shared navigation stimuli; the list grows as the task goes on.
        /// </summary>
        public void DispatchObstacleWaves(GoNoGoTaskResponseViewConfig trialConfig)
        {
            navStimuli = trialConfig.ItemConfig.Trial.SharedNavStimuli;
        }

        /// <summary>
        /// The wave on its way, else the next one.
        /// </summary>
        public bool TryGetActiveNavStim(out GoNoGoNavigationStimulus navStim)
        {
            navStim = activeStim ?? (navStimuli != null && nextIndex < navStimuli.Count ? navStimuli[nextIndex] : null);
            return navStim != null;
        }

        public void Pause(bool b)
        {
            isPaused = b;
        }

        private void Update()
        {
            if (isPaused || player == null)
            {
                return;
            }
            cumulativeTime += Time.deltaTime;

            if (activeStim == null && Response == null && navStimuli != null && nextIndex < navStimuli.Count
                && cumulativeTime >= navStimuli[nextIndex].AppearTime)
            {
                activeStim = navStimuli[nextIndex];
                appearTimeEpoch = Epoch.Time;
                firstMove = player.Moves.Count;
                SpawnWave(activeStim);
            }

            if (activeStim != null && cumulativeTime >= activeStim.AppearTime + activeStim.ResponseDuration)
            {
                var moves = player.Moves.Skip(firstMove).ToList();
                Response = new GoNoGoNavResponse
                {
                    Index = activeStim.Index,
                    Directions = moves.Select(m => m.direction).ToList(),
                    AppearTimeEpoch = appearTimeEpoch,
                    ResponseTimeEpoch = moves.Count > 0 ? moves[moves.Count - 1].time : -1
                };
                if (!activeStim.Directions.SequenceEqual(Response.Directions))
                {
                    soundAsset.PlayOneShotAudio(soundAsset.crash, soundAsset.crashVolume * crashVolumeScale);
                }
                ClearWave();
                activeStim = null;
                nextIndex++;
            }
        }

        /// <summary>
        /// One obstacle in every lane but the one the moves end in, a speed-second's run ahead.
        /// </summary>
        private void SpawnWave(GoNoGoNavigationStimulus stim)
        {
            bool lowDiscriminability = stim.Discriminability.LaneArrowsAlpha < 1f;
            var (left, right) = GoNoGoNavigationStimulus.CalcLaneBounds(stim.NumLanes);
            for (int lane = left; lane <= right; lane++)
            {
                if (lane == stim.EndLane)
                {
                    continue;
                }
                Obstacle obstacle = Instantiate(environmentAsset.GetObstaclePrefab(1, lowDiscriminability), transform);
                obstacle.transform.localPosition = new Vector3(lane * laneWidth, 0, speed * stim.ResponseDuration);
                wave.Add(obstacle);
            }
        }

        private void ClearWave()
        {
            foreach (Obstacle obstacle in wave)
            {
                if (obstacle != null)
                {
                    Destroy(obstacle.gameObject);
                }
            }
            wave.Clear();
        }
    }
}
