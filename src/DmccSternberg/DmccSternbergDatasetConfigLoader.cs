/*
 * Builds the trial list from the task JSON, reading the baseline, proactive and reactive arrays in
 * that order into one Items list. Each entry's words array is split into list1 and list2 at its
 * first empty string, and every item gets NO and YES as its button labels.
 */
using TaskPattern;
using NewMuri;
using UnityEngine;
using LightJson;
using System.Collections.Generic;

namespace DmccSternberg
{
	public class DmccSternbergDatasetConfigLoader : DatasetConfigLoader
	{
		public List<DmccSternbergDatasetItem> Items { get; set; }

        protected override void ParseJson(LightJson.JsonObject json) {
        	Items = new List<DmccSternbergDatasetItem>();
        	// Array order fixes the indices that fixedTrials strings refer to: baseline items come
        	// first.
        	ParseArray((JsonArray)json["baseline"]);
        	ParseArray((JsonArray)json["proactive"]);
        	ParseArray((JsonArray)json["reactive"]);
        }

		protected override void ParseArray(JsonArray json)
		{
			if (json == null)
			{
				return;
			}

			if (Items == null)
			{
				Items = new List<DmccSternbergDatasetItem>();
			}
			foreach (var jsonItem in json)
			{
				DmccSternbergDatasetItem item = new DmccSternbergDatasetItem
				{
					probe = (string)jsonItem["probe"],
					correct = (int)jsonItem["correct"],
					button1Label = "NO",
					button2Label = "YES"
				};
				AddWords((JsonArray)jsonItem["words"], item);
				
				Items.Add(item);
			}
		}

		private void AddWords(JsonArray words, DmccSternbergDatasetItem item) {
			item.list1 = new List<string>();
			int lengthOfList1 = LengthOfList1(words);
			for (int i = 0; i < lengthOfList1; i++) {
				item.list1.Add((string)words[i]);
			}
			item.list2 = new List<string>();
			// Empty strings after list1 are dropped from list2.
			for (int i = lengthOfList1; i < words.Count; i++) {
				if (words[i] != "") {
					item.list2.Add((string)words[i]);
				}
			}
		}

		/// <summary>
		/// A first empty string at index i gives length i + 1, capped to the range 1 to 4: e.g.
		/// ["a","b","","c"] gives 3, so list1 is a, b and the empty entry, and list2 is c; no empty
		/// entry gives 4.
		/// </summary>
		private int LengthOfList1(JsonArray words) {
			int length = -1;
			for (int i = 0; i < words.Count; i++) {
				if (words[i] == "") {
					length = i;
					break;
				}
			}
			length++;
			if (length < 1 || length >= 4) {
				length = 4;
			}
			return length;
		}
	}	
}
