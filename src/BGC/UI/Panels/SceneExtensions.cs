using UnityEngine;
using UnityEngine.SceneManagement;

namespace BGC.UI.Panels;

/// <summary>
/// Component lookups over a whole loaded scene.
/// </summary>
public static class SceneExtensions
{
    /// <summary>
    /// The first component of type T (a class or an interface) under the scene's root objects, in
    /// root order, each root searched with its children; default when there is none.
    /// </summary>
    public static T GetComponentInChildren<T>(this Scene scene, bool includeInactive)
    {
        foreach (GameObject root in scene.GetRootGameObjects())
        {
            T found = root.GetComponentInChildren<T>(includeInactive);
            if (found != null)
            {
                return found;
            }
        }
        return default;
    }

    /// <summary>
    /// The first behaviour of type T in the scene, active or not; null when there is none.
    /// </summary>
    public static T GetMonoBehaviour<T>(this Scene scene)
    {
        return scene.GetComponentInChildren<T>(true);
    }

    /// <summary>
    /// Activates or deactivates every root object of the scene.
    /// </summary>
    public static void SetActive(this Scene scene, bool active)
    {
        foreach (GameObject root in scene.GetRootGameObjects())
        {
            root.SetActive(active);
        }
    }
}
