/*
 * Holds the trial list and evaluator for one dataset, built by chained calls that each return the
 * same instance. Trials come either from an explicit index list or from the loader's whole item
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DmccSternberg
{
	public class DmccSternbergDataset
	{
		public List<DmccSternbergDatasetItem>	Trials { get; protected set; }
		
		private DmccSternbergTrialEvaluator		_evaluator;
		public DmccSternbergTrialEvaluator Evaluator => _evaluator;
		
		public DmccSternbergDataset CreateZeroTrials()
		{
			Trials				= new List<DmccSternbergDatasetItem>();
			return this;
		}
		
		public DmccSternbergDataset CreateTrials(string fixedTrials, DmccSternbergDatasetConfigLoader loader = null)
		{
			Trials				= new List<DmccSternbergDatasetItem>();
			
			// Without a loader the dataset stays empty.
			if (loader == null)
			{
				return this;
			}
			
			// With no index string, Trials becomes the loader's own list object rather than a new
			// list.
			if (!string.IsNullOrEmpty(fixedTrials))
			{
				return CreateFixedTrials(fixedTrials, loader);
			}
			
			//	Default
			this.Trials			= loader.Items;
			
			return this;
		}
		
		private DmccSternbergDataset CreateFixedTrials(string fixedTrials, DmccSternbergDatasetConfigLoader loader)
		{
			// Whitespace is stripped and the string is split on commas; unparsable or out-of-range
			// entries are skipped and duplicates are kept, so "2, 0,x,9,2" with five items gives
			// items 2, 0, 2.
			var trialKeys = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");

			for (int i = 0; i < trialKeys.Length; i++)
			{
				var trialInt = StringToInt(trialKeys[i]);
				if (trialInt >= 0 && trialInt < loader.Items.Count)
				{
					Trials.Add(loader.Items[trialInt]);
				}
			}
			
			return this;
		}
		
		private int StringToInt(string s)
		{
			// int.MaxValue marks a failed parse and can never pass the range check in
			// CreateFixedTrials.
			int	result		= int.MaxValue;
		
			try
			{
				result		= Int32.Parse(s);
			}
			catch (FormatException)
			{
			}
			
			return result;
		}
		
		public DmccSternbergDataset CreateEvaluator()
		{
			_evaluator		= new DmccSternbergTrialEvaluator();
			
			return this;
		}
	}
}
