using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The fonts a task can be drawn in, by name (an asset under Resources/FontLibraries).
/// </summary>
public class FontLibrary : ScriptableObject
{
    public List<string> fontNames = new List<string>();

    private readonly Dictionary<string, TMP_FontAsset> fonts = new Dictionary<string, TMP_FontAsset>();

    /// <summary>
    /// The font of that name; an empty or unknown name gives the first font, an empty library null.
    /// </summary>
    public TMP_FontAsset Lookup(string fontName)
    {
        if (fontNames.Count == 0)
        {
            return null;
        }
        if (string.IsNullOrEmpty(fontName) || !fontNames.Contains(fontName))
        {
            fontName = fontNames[0];
        }
        if (!fonts.TryGetValue(fontName, out TMP_FontAsset font))
        {
            font = CreateInstance<TMP_FontAsset>();
            font.name = fontName;
            fonts[fontName] = font;
        }
        return font;
    }

    public List<string> GetFontAndFamilyList()
    {
        return new List<string>(fontNames);
    }
}
