/*
 * Turns a comma-separated list of trial lengths typed by the user into integers, each from 2 to
 * 10. TryTurnStringIntoList does all the parsing, and IsValidInput and GetCustomLengthTrialList
 * are thin wrappers that keep only the success flag or only the list.
 */
using System.Linq;
using System.Collections.Generic;
using System;
 using BGC.Parameters;
using Random = UnityEngine.Random;

namespace Stimuli
{
    [PropertyChoiceTitle("Custom Trial Lengths Algorithm", "CustomTrialLengthsAlgorithm")]
    [StringFieldDisplay("CustomLengthTrials", "Custom Length Trials", "2, 3, 4, 5, 6, 7, 8, 9, 10")]
    public class CorsiBlocksCustomTrialLength : CommonPropertyGroup, ICorsiBlocksAlgorithm
    {
        [DisplayInputField("CustomLengthTrials")]
        public string CustomLengthTrials { get; set; }

        public bool TryTurnStringIntoList(out List<int> result)
        {
            result = new List<int>();
            // Blank or whitespace-only text is invalid, but text made only of commas, such as ",",
            // leaves no entries and returns true with an empty list.
            if (string.IsNullOrWhiteSpace(CustomLengthTrials))
            {
                result = null;
                return false;
            }

            var split = CustomLengthTrials.Split(',', StringSplitOptions.RemoveEmptyEntries);
            
            // Entries are trimmed and any that end up empty are skipped, so "2, ,3" parses as [2,
            // 3].
            foreach (var str in split.Select(x => x.Trim()).Where(x => x.Length > 0).ToList())
            {
                // Rejects signs, decimals and inner spaces before parsing, so "-3", "4.5" and "1
                // 2" fail here.
                if (str.Any(c => c < '0' || c > '9'))
                {
                    result = null;
                    return false;
                }

                // Long digit strings such as "99999999999" pass the digit check but do not fit
                // in an int, so they are rejected here.
                if (!int.TryParse(str, out int count))
                {
                    result = null;
                    return false;
                }
                // One length outside 2 to 10 rejects the whole input: for "2, 3, 11" the list
                // holds 2 and 3 when 11 fails, and the list is then replaced by null.
                if (count is < 2 or > 10)
                {
                    result = null;
                    return false;
                }

                result.Add(count);
            }

            return true;
        }

        public bool IsValidInput()
        {
            return TryTurnStringIntoList(out _);
        }

        public List<int> GetCustomLengthTrialList()
        {
            // Invalid input gives an empty list rather than null.
            if (!TryTurnStringIntoList(out var result))
            {
                return new List<int>();
            }

            return result;
        }
    }
}
