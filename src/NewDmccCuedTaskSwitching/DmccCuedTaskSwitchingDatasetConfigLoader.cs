/*
 * Turns the JSON trial array into dataset items and replaces Items on each parse; a null array
 * leaves Items as it was. Every cue gets an "Attend " prefix, and both button labels are fixed for
 * all trials instead of being read from JSON.
 */
using System.Collections.Generic;
using LightJson;
using NewMuri;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingDatasetConfigLoader : DatasetConfigLoader
  {
    public List<DmccCuedTaskSwitchingDatasetItem> Items { get; set; }
 
    protected override void ParseArray(JsonArray json)
    {
      if (json == null) return;
      Items = new List<DmccCuedTaskSwitchingDatasetItem>();
 
      foreach (var jsonTrialOpt in json)
      {
        string cue = jsonTrialOpt["cue"];
 
        Items.Add(new DmccCuedTaskSwitchingDatasetItem
        {
          condition = jsonTrialOpt["base"],
          cue = "Attend " + cue,
          probe = jsonTrialOpt["probe"],
          trialType = jsonTrialOpt["trialType"],
          correct = jsonTrialOpt["correctResponse"],
          cueColor = jsonTrialOpt["cueColor"],
          probeColor = jsonTrialOpt["probeColor"],
          trialSwitch = jsonTrialOpt["TrialSwitch"],
          button1Label = "VOWEL<BR>EVEN",
          button2Label = "CONSONANT<BR>ODD",
        });
      }
    }
  }
}
