/*
 * Holds one dataset's ordered trials and its evaluator. A dataset is built by chained calls:
 * CreateTrials or CreateZeroTrials, then CreateEvaluator. Trials are either all of the loader's
 * items or the items picked by a comma-separated list of indices. The remaining classes are plain
 * data records for one trial, its stimulus and response elements, and their timing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TaskPattern;
namespace NewMuriMulti
{
public class MuriMultiDataset 
{
  private MuriMultiTrialEvaluator _evaluator;

  public List<MuriMultiDatasetItem> Trials { get; protected set; }
  public MuriMultiTrialEvaluator Evaluator { get { return _evaluator; } }
  public MuriMultiDataset CreateZeroTrials()
    {
      Trials = new List<MuriMultiDatasetItem>();
      return this;
    }
  /// <summary>
  /// With no loader the result is an empty list. A non-empty fixedTrials string selects by index,
  /// and otherwise every loader item is used.
  /// </summary>
  public MuriMultiDataset CreateTrials(string fixedTrials, MuriMultiDatasetConfigLoader loader = null)
  {
    Debug.Log("Fixed trials: " + fixedTrials);
    Trials = new List<MuriMultiDatasetItem>();

    if (loader == null)
    {
      return this;
    }

    if (!string.IsNullOrEmpty(fixedTrials))
    {
      return CreateFixedTrials(fixedTrials, loader);
    }

    // Trials becomes the loader's own list object, so datasets built this way share one list.
    Trials = loader.Items;
    return this;
  }

  private MuriMultiDataset CreateFixedTrials(string fixedTrials, MuriMultiDatasetConfigLoader loader)
  {
    string[] parts;
    // Whitespace is stripped before splitting. For example, " 2, 0,5,2" with 4 loader items gives
    // indices 2, 0, 5 and 2. Index 5 is dropped, and the others stay in the listed order with the
    // duplicate kept.
    parts = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");
        
    for (int i = 0; i < parts.Length; i++)
    {
      int j = StringToInt(parts[i]);

      // Out-of-range and negative indices are skipped silently rather than reported.
      if (j >= 0 && j < loader.Items.Count)
      {
        Trials.Add(loader.Items[j]);
      }
    }
        
    return this;
  }
  
  private int StringToInt(string s)
  {
    // Text that fails to parse yields int.MaxValue, which always fails the range check above, so
    // that entry is dropped.
    int ret = int.MaxValue;

    try{
      ret = int.Parse(s);
    }catch(System.FormatException){
    }

    return ret;
  }
  
  public MuriMultiDataset CreateEvaluator()
  {
    _evaluator = new MuriMultiTrialEvaluator();
    return this;
  }
}

public class MuriMultiDatasetItem
{
  public float itiDuration;
  public string stimA;
  public string stimB;
  public string probe;
  public List<MuriMultiStimulusItem> stimulusItems;
  public List<MurMultiResponseItem> responseItems;
  public Dictionary<string, Color> colorDictionary;
  /// <summary>
  /// Index of the correct response option, which the evaluator compares against the selected index.
  /// </summary>
  public int correct;
  public string condition;
  public int trialNumber;
  public int congruency;
}

public class MuriMultiStimulusItem
{
  public string slotName;

  public string shapeName;
  public string colorName;
  public string orientationName;
  public string edgeName;

  public string label;
  
  public string topLabel;
  public string bottomLabel;
  public string bottomLabelColor;
  
  public ElementTiming fixationTiming;
}

public class MurMultiResponseItem
{
  public string state;

  public string imageName;
  public string label;
  public ElementTiming timing;
  public string position;
}

public class ElementTiming
{
  public float delay;
  public float duration;
}
}
