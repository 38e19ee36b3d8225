/*
 * Holds an ordered list of trial items, served by index through the MuriDataset base, plus a trial
 * evaluator. CreateTrials either takes every item the loader parsed or, given a fixed-trials
 * string, picks only the listed indices in the listed order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using TaskPattern;

using NewMuri;
using NewDmccStroop;

namespace DmccStroop {
	public class DmccStroopDataset : MuriDataset {
		#region Variables
		private DmccStroopTrialEvaluator _evaluator = null;


		public List<DmccStroopDatasetItem> Trials { get; protected set; }
		public DmccStroopTrialEvaluator Evaluator { get { return _evaluator; } }

		public KADmccStroopDatasetConfigLoader KALoader;
		public List<DmccStroopDatasetItem> KATrials {get{return KALoader.Items;}}
		#endregion

		#region MuriDataset

		/// <summary>
		/// An index past either end yields null instead of throwing.
		/// </summary>
		protected override NewMuri.IMuriDatasetItem NextTrialWithIndex(int index) {
			if(index < 0 || index >= Trials.Count) {
				return null;
			}
			return Trials[index];
		}
		#endregion


		public DmccStroopDataset SetKALoader(KADmccStroopDatasetConfigLoader loader){
			KALoader = loader;
			return this;
		}

		public DmccStroopDataset CreateZeroTrials() {
			Trials = new List<DmccStroopDatasetItem>();
			return this;
		}
		public DmccStroopDataset CreateTrials(string fixedTrials, IDmccStroopDatasetConfigLoader loader = null) {
			// Any non-empty string switches to fixed selection, even one with no valid index,
			// which leaves Trials empty.
			_isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials); 
			Trials = new List<DmccStroopDatasetItem>();
			if(loader == null) {
				return this;
			}

			if(_isUsingFixedTrials) {
				return CreateFixedTrials(fixedTrials, loader);
			}

			Trials = loader.Items;
			return this;
		}

		private DmccStroopDataset CreateFixedTrials(string fixedTrials, IDmccStroopDatasetConfigLoader loader) {
			// Whitespace is stripped before splitting, so " 2, 0,,x,9" with five loaded items
			// gives 2, 0, an empty entry, x and 9. The empty entry and x fail to parse and 9 is
			// out of range, so Trials becomes item 2 then item 0; a repeated index adds its item
			// again.
			var split = new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray()).Split(",");
			for(var i = 0; i < split.Length; i++) {
				var trialIndex = StringToInt(split[i]);
				if(trialIndex >= 0 && trialIndex < loader.Items.Count) {
					Trials.Add(loader.Items[trialIndex]);
				}
			}
			return this;
		}

		/// <summary>
		/// A string that fails to parse becomes int.MaxValue, which the caller's range check then
		/// rejects.
		/// </summary>
		private int StringToInt(string s) {
			var trialIndex = int.MaxValue;
			try {
				trialIndex = int.Parse(s);
			} catch (System.FormatException) {
			}

			return trialIndex;
		}

		public DmccStroopDataset CreateEvaluator() {
			_evaluator = new DmccStroopTrialEvaluator();
			return this;
		}

	}
}
