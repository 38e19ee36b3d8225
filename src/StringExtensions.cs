using System.Collections.Generic;

public static class StringExtensions
{
    /// <summary>
    /// Splits text into lines of at most charCount characters, breaking at spaces and hyphenating
    /// any word that has no space to break at.
    /// </summary>
    public static IEnumerable<string> WordWrap(this string source, int charCount)
    {
                // Handle simple case first: text already fits
        if (source.Length <= charCount)
        {
            yield return source;
            yield break;
        }

        int pos = 0, n;
        bool append;
        while (pos < source.Length)
        {
            append = false;
            int skipCount;

            if (source.Length - pos <= charCount)
            {
                // Rest of text fits: take it all
                n = source.Length - pos;
                skipCount = 0;
            }
            else
            {
                // Search back from "charCount + 1" chars for last space
                n = source.LastIndexOf(" ", pos + charCount, charCount + 1) - pos;
                skipCount = 1;

                if (n <= 0)
                {
                    // No space found: force hard wrap
                    n = charCount > 1 ? charCount - 1 : 1;
                    skipCount = 0;
                    append = charCount > 1;
                }
            }

            if (append)
                yield return source.Substring(pos, n) + "-";
            else
                   yield return source.Substring(pos, n);

            // skipCount 1 steps over the space the line broke at, so the next line does not start
            // with it.
            pos += n + skipCount;
        }
    }
}
