using UnityEngine;

namespace Localization
{
    /// <summary>
    /// Looks up a screen's texts by key in the localization data of its language. No inline
    /// localization data is loaded here, so every lookup fails and callers show their English
    /// fallback.
    /// </summary>
    public class LocalizableStringInline
    {
        public LocalizableStringInline(MonoBehaviour owner, string prefix, string fallbackPrefix = "", bool logMissing = false)
        {
        }

        /// <summary>
        /// The text of the key; false (and null) when there is none.
        /// </summary>
        public bool TryLocalizeStringInLine(out string text, string key)
        {
            text = null;
            return false;
        }
    }
}
