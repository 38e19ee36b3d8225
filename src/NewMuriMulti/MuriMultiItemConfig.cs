/*
 * Holds the presentation settings for one task item. These are the timing, the labels for the two
 * stimuli and the probe, a color table, and per-slot stimulus and response entries. The entries
 * mirror the dataset's stimulus and response records, but carry a resolved Sprite in place of the
 * shape and image names.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NewMuriMulti
{
public class MuriMultiItemConfig
{
  public MuriMultiTimingConfig timingConfig;

  public string stimALabel;
  public string stimBLabel;
  public string probeLabel;

  public List<StimConfig> stimConfigs;
    public List<ResponseConfig> responseConfigs;

    public Dictionary<string, Color> colorDictionary;
}

public class StimConfig
{
  public string slotName;

  public Sprite sprite;

  public string label;

  public ElementTiming fixationTiming;

  public string topLabel;
  public string bottomLabel;
  public string bottomLabelColor;
}

public class ResponseConfig
{
  public string state;

  public Sprite sprite;

  public string label;
  public ElementTiming timing;
  public string orientationName;

  public string position;
}
}
