/*
 * One trial's content: cue and probe text, color names, the expected response index and button
 * labels, plus per-trial durations that the data source fills in from its timing config.
 */
using NewMuri;
using UnityEngine;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingDatasetItem
  {
    public string condition;
    public string cue;
    public string probe;
    public string trialType;
    public int correct;
    public string cueColor;
    public string probeColor;
    public string trialSwitch;
    public float cueDuration;
    public float delayDuration;
    public float feedbackDuration;
    public float probeDuration;
    public float itiDuration;
    public string button1Label;
    public string button2Label;
  }
}
