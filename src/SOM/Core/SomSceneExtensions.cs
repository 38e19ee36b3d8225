using UnityEngine.SceneManagement;

namespace SOM.Core
{
    /// <summary>
    /// Finds a progression screen's component in its loaded scene.
    /// </summary>
    public static class SomSceneExtensions
    {
        /// <summary>
        /// The first active component of type T under the scene's root objects; default when none.
        /// </summary>
        public static T GetComponentInChildren<T>(this Scene scene)
        {
            return BGC.UI.Panels.SceneExtensions.GetComponentInChildren<T>(scene, false);
        }
    }
}
