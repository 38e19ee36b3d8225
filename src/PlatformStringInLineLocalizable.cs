/// <summary>
/// Looks up a screen's texts by key in the platform's loaded localization texts. The constructor's
/// arguments are kept for its callers; the platform has a single table.
/// </summary>
public class PlatformStringInLineLocalizable
{
    public PlatformStringInLineLocalizable(string table = "", string context = "", bool inline = true)
    {
    }

    /// <summary>
    /// False when no text is loaded for the key; the caller then uses its own text.
    /// </summary>
    public bool TryGetLocalizedText(out string text, string key) => PlatformLocalizationSettings.Texts.TryGetValue(key, out text);
}
