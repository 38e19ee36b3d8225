using UnityEngine;

namespace PolyRulesGoNoGo.Shared
{
    /// <summary>
    /// The scrolling scenery of a game scene, instantiated from the environment asset: it scrolls
    /// at the game speed (0 while paused) and shows the score.
    /// </summary>
    public class GameEnvironment : MonoBehaviour
    {
        public float Speed { get; private set; }
        public int Score { get; private set; }

        public void Setup()
        {
            Speed = 0;
            Score = 0;
        }

        public void SetSpeed(float speed)
        {
            Speed = speed;
        }

        public void SetScore(int score)
        {
            Score = score;
        }
    }
}
