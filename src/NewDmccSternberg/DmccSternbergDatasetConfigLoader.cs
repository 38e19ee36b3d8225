/*
 * Parses the trial JSON into dataset items. ParseJson reads the baseline, proactive and reactive
 * arrays in that order and appends them all to one Items list. An item's index, which the fixed
 * trial lists refer to, therefore runs through the three groups in sequence. Each entry's words
 * array is split into list1 and list2 at the first empty string.
 */
using System.Collections.Generic;
using LightJson;
using NewMuri;

namespace NewDmccSternberg
{
    public class DmccSternbergDatasetConfigLoader : DatasetConfigLoader
    {
        public List<DmccSternbergDatasetItem> Items { get; set; }

        protected override void ParseJson(JsonObject json)
        {
            Items = new List<DmccSternbergDatasetItem>();
            // The order sets the indexes: with 10 baseline entries, the first proactive entry is
            // item 10.
            ParseArray( (JsonArray)json["baseline"]);
            ParseArray( (JsonArray)json["proactive"]);
            ParseArray( (JsonArray)json["reactive"]);
        }

        /// <summary>
        /// Check given array, parse items accordingly
        /// </summary>
        protected override void ParseArray(JsonArray json)
        {
            // A null array adds nothing.
            if (json == null)
            {
                return;
            }

            // Creates the list when ParseArray is reached without ParseJson having set it up.
            if (Items == null)
            {
                Items = new List<DmccSternbergDatasetItem>();
            }
            foreach (var jsonValue in json)
            {
                var item = new DmccSternbergDatasetItem
                {
                    probe = (string)jsonValue["probe"],
                    correct = (int)jsonValue["correct"],
                    button1Label = "NO",
                    button2Label = "YES"
                };
                AddWords((JsonArray)jsonValue["words"], item);
                Items.Add(item);
            }
        }

        private void AddWords(JsonArray words, DmccSternbergDatasetItem item)
        {
            item.list1 = new List<string> ();
            int len1 = LengthOfList1(words);
            for (int i = 0; i < len1; i++)
            {
                // list1 takes the first len1 words, and these can include the empty marker: for
                // ["a","b","","c"] it gets "a","b","".
                item.list1.Add((string)words[i]);
            }

            item.list2 = new List<string>();
            // Everything after list1 goes to list2, with empty strings skipped.
            for (int i = len1; i < words.Count; i++)
            {
                if (words[i] != "")
                {
                    item.list2.Add((string)words[i]);
                }
            }
        }

        /// <summary>
        /// Returns the position of the first empty string plus one, and falls back to 4 when that
        /// is below 1 or above 3. Examples: an empty string at 2 gives 3, one at 5 gives 4, and no
        /// empty string gives -1+1=0, which becomes 4.
        /// </summary>
        private int LengthOfList1(JsonArray words)
        {
            int index = -1;
            for (int i = 0; i < words.Count; i++) 
            {
                if (words[i] == "")//end of list 1
                {
                    index = i;
                    break;
                }
            }

            index++; //count of list 1

            if (index < 1 || index >= 4)
            {
                index = 4;
            }

            return index; //count
        }
    }
}
