using UnityEngine;

namespace GoNoGoGamified
{
    /// <summary>
    /// The arrows over the lane the player should end in, with the opacity range they pulse in and
    /// whether they are paused; nothing is drawn here.
    /// </summary>
    public class LaneArrows : MonoBehaviour
    {
        public float minAlpha;
        public float maxAlpha = 1f;

        public bool Paused { get; private set; }

        public void Pause(bool b)
        {
            Paused = b;
        }
    }
}
