// Stand-in for UnityEngine.Audio.AudioMixer (Unity engine): exposed parameter values kept in a dictionary; nothing is mixed.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    /// <summary>A mixer asset; exposed parameters are known once set.</summary>
    public class AudioMixer : Object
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
