using UnityEngine;

namespace GoNoGoGamified
{
    /// <summary>
    /// The arrows over the lane the player should end in; their opacity pulses between minAlpha
    /// and maxAlpha once a second, and stops while paused.
    /// </summary>
    public class LaneArrows : MonoBehaviour
    {
        public float minAlpha;
        public float maxAlpha = 1f;

        public float Alpha { get; private set; }

        private bool paused;
        private float time;

        public void Pause(bool b)
        {
            paused = b;
        }

        private void Update()
        {
            if (paused)
            {
                return;
            }
            time += Time.deltaTime;
            Alpha = Mathf.Lerp(minAlpha, maxAlpha, Mathf.PingPong(time, 1f));
        }
    }
}
