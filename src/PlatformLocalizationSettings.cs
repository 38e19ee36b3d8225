using System;
using System.Collections.Generic;

/// <summary>
/// The platform's localization: whether it is set up, the applied language and the texts loaded
/// for it by key. No localization tables ship with this platform, so no texts are loaded and
/// callers keep their English text.
/// </summary>
public static class PlatformLocalizationSettings
{
    /// <summary>
    /// Raised when the applied language changes, so screens can refresh their texts.
    /// </summary>
    public static event Action OnLocalizationUpdated;

    public static bool IsInitialized { get; private set; }

    public static string Language { get; private set; }

    public static Dictionary<string, string> Texts { get; } = new Dictionary<string, string>();

    public static void Initialize() => IsInitialized = true;

    public static void ApplyLanguage(string language)
    {
        Language = language;
        OnLocalizationUpdated?.Invoke();
    }
}
