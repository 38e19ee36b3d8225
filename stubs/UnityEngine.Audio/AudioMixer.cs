// Stand-in for UnityEngine.Audio.AudioMixer (Unity engine): exposed parameter values kept in a dictionary; nothing is mixed.
// A mixer is an asset, so here it is a data object a scene's field is filled with.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    /// <summary>A mixer asset; exposed parameters are known once set.</summary>
    public class AudioMixer : ScriptableObject
    {
        private readonly Dictionary<string, float> _params = new Dictionary<string, float>();

        /// <summary>Sets the exposed parameter; false for an empty name.</summary>
        public bool SetFloat(string name, float value)
        {
            if (string.IsNullOrEmpty(name)) return false;
            _params[name] = value;
            return true;
        }

        /// <summary>Reads the exposed parameter; false (and 0) when it was never set.</summary>
        public bool GetFloat(string name, out float value) => _params.TryGetValue(name ?? "", out value);
    }
}
