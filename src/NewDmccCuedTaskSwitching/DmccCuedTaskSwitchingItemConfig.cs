/*
 * Stimulus and response settings for the current trial, with color names already converted to
 * Unity colors.
 */
using UnityEngine;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingItemConfig
  {
    public DmccCuedTaskSwitchingTimingConfig timingConfig;
    public string cue;
    public string probe;
    public Color cueColor;
    public Color probeColor;
    public string button1Label;
    public string button2Label;
  }
}
