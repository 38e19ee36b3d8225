using System;
using System.Collections.Generic;
using UnityEngine;

namespace NewMuri
{
    /// <summary>
    /// Reads the response keys a stage names.
    /// </summary>
    public static class GeneralResponseKeyboardUtils
    {
        /// <summary>
        /// Parses a comma-separated list of KeyCode names, e.g. "LeftArrow, RightArrow", in order;
        /// blank entries are skipped and an unknown name throws ArgumentException. Null or blank
        /// text gives an empty list.
        /// </summary>
        public static List<KeyCode> ParseToKeyCodeList(string keyListString)
        {
            var keys = new List<KeyCode>();
            if (string.IsNullOrWhiteSpace(keyListString))
            {
                return keys;
            }

            foreach (string keyName in keyListString.Split(','))
            {
                string trimmed = keyName.Trim();
                if (trimmed.Length > 0)
                {
                    keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), trimmed));
                }
            }

            return keys;
        }
    }
}
