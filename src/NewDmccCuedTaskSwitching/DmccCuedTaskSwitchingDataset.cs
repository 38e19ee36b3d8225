/*
 * Holds one ordered list of trials plus an evaluator, built by chaining CreateTrials or
 * CreateZeroTrials with CreateEvaluator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NewMuri;
using Debug = UnityEngine.Debug;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingDataset
  {
    public List<DmccCuedTaskSwitchingDatasetItem> Trials { get; protected set; }
    private DmccCuedTaskSwitchingTrialEvaluator _evaluator;
    public DmccCuedTaskSwitchingTrialEvaluator Evaluator => _evaluator;
 
    public DmccCuedTaskSwitchingDataset CreateZeroTrials()
    {
      Trials = new List<DmccCuedTaskSwitchingDatasetItem>();
      return this;
    }
 
    public DmccCuedTaskSwitchingDataset CreateTrials(string fixedTrials,
      DmccCuedTaskSwitchingDatasetConfigLoader loader = null)
    {
      Trials = new List<DmccCuedTaskSwitchingDatasetItem>();
      // Without a loader the set stays empty.
      if (loader == null) return this;
 
      if (!string.IsNullOrEmpty(fixedTrials))
        return CreateFixedTrials(fixedTrials, loader);
      else
        Trials = loader.Items;
 
      return this;
    }
 
    private DmccCuedTaskSwitchingDataset CreateFixedTrials(string fixedTrials,
      DmccCuedTaskSwitchingDatasetConfigLoader loader)
    {
      // Whitespace is stripped and the string is split on commas. Any index outside the loaded
      // range is skipped, and a repeated index adds the same item twice. With 4 items, " 0, 2,5
      // ,x" gives items 0 and 2: 5 is too large and x does not parse.
      var trialIndexes = new string(fixedTrials
          .Where(c => !char.IsWhiteSpace(c))
          .ToArray())
        .Split(",");
      
      for (var i = 0; i < trialIndexes.Length; i++)
      {
        var index = StringToInt(trialIndexes[i]);
        if (index >= 0 && index < loader.Items.Count)
          Trials.Add(loader.Items[index]);
      }
      return this;
    }
 
    private int StringToInt(string s)
    {
      // Text that is not a number, including an empty entry from ",,", yields Int32.MaxValue,
      // which the range check then rejects.
      var ret = Int32.MaxValue;
      try
      {
        ret = Int32.Parse(s);
      }
      catch (FormatException)
      {
      }
      return ret;
    }
 
    public DmccCuedTaskSwitchingDataset CreateEvaluator()
    {
      _evaluator = new DmccCuedTaskSwitchingTrialEvaluator();
      return this;
    }
  }
}
