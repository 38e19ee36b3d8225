using UnityEngine;

namespace DorbeDex.Popz.Scene
{
    /// <summary>
    /// Base of a Popz scene's difficulty controller, which lays the scene out for a tier.
    /// </summary>
    public class SceneDifficultyController : MonoBehaviour
    {
    }
}
