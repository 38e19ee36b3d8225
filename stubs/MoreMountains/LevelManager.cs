// Stand-in for MoreMountains.InfiniteRunnerEngine.LevelManager (MoreMountains Infinite Runner Engine):
// the level's scrolling speed, set by the game.
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{
    public class LevelManager : MMSingleton<LevelManager>
    {
        public float Speed { get; protected set; }

        public void SetSpeed(float newSpeed) => Speed = newSpeed;
    }
}
