using System.Collections.Generic;
using BGC.Utility;
using GoNoGo;
using Stimuli;
using UnityEngine;

namespace GoNoGoGamified
{
    /// <summary>
    /// The runner: it moves between the lanes (left and right, within the lanes there are) and
    /// jumps or ducks (up and down), from the arrow keys or the tutorial. Every move made while not
    /// paused is kept with its time (epoch ms), for the obstacle waves to read.
    /// </summary>
    public class Player : MonoBehaviour
    {
        private float laneWidth;
        private int numLanes = 1;
        private bool paused;
        private GameObject model;

        public int Lane { get; private set; }

        public List<(GoNoGoDirection direction, double time)> Moves { get; } = new List<(GoNoGoDirection, double)>();

        public void Setup(GoNoGoGamifiedTaskStageInfo stageInfo, GoNoGoGameSoundAsset soundAsset, GameObject playerModelPrefab, float laneWidth)
        {
            this.laneWidth = laneWidth;
            if (model != null)
            {
                Destroy(model);
            }
            model = Instantiate(playerModelPrefab, transform);
            Moves.Clear();
        }

        public void SetLane(int lane)
        {
            var (left, right) = GoNoGoNavigationStimulus.CalcLaneBounds(numLanes);
            Lane = Mathf.Clamp(lane, left, right);
            Vector3 position = transform.localPosition;
            position.x = Lane * laneWidth;
            transform.localPosition = position;
        }

        public void SetNumLanes(int numLanes)
        {
            this.numLanes = Mathf.Max(1, numLanes);
            SetLane(Lane);
        }

        public void Pause(bool b)
        {
            paused = b;
        }

        public void MoveUp() => Move(GoNoGoDirection.Up, 0);

        public void MoveDown() => Move(GoNoGoDirection.Down, 0);

        public void MoveLeft() => Move(GoNoGoDirection.Left, -1);

        public void MoveRight() => Move(GoNoGoDirection.Right, 1);

        private void Move(GoNoGoDirection direction, int laneStep)
        {
            if (paused)
            {
                return;
            }
            Moves.Add((direction, Epoch.Time));
            SetLane(Lane + laneStep);
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.UpArrow)) MoveUp();
            if (Input.GetKeyDown(KeyCode.DownArrow)) MoveDown();
            if (Input.GetKeyDown(KeyCode.LeftArrow)) MoveLeft();
            if (Input.GetKeyDown(KeyCode.RightArrow)) MoveRight();
        }
    }
}
