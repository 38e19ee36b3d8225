using KDictionary;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// The task's stimulus asset: the colours the trial file's cueColor and probeColor name.
  /// </summary>
  [CreateAssetMenu(fileName = "DmccCuedTaskSwitching", menuName = "Assessment Assets/NewMuri/Cued Task Switching Stimulus Set", order = 1)]
  public class DmccCuedTaskSwitchingStimulusSet : ScriptableObject
  {
    [Split(30f, 70f)]
    public KeyedColors colors;

    /// <summary>
    /// White for an empty name or, after logging an error, a name the set lacks.
    /// </summary>
    public Color GetNamedColor(string colorName)
    {
      if (string.IsNullOrEmpty(colorName))
      {
        return Color.white;
      }
      if (colors == null || !colors.TryGetValue(colorName, out Color color))
      {
        Debug.LogError("[DmccCuedTaskSwitchingStimulusSet] GetNamedColor - ERROR: no colour for name: " + colorName + "\n");
        return Color.white;
      }
      return color;
    }

    [System.Serializable]
    public class KeyedColors : KDictionary<string, Color>
    {
    }
  }
}
