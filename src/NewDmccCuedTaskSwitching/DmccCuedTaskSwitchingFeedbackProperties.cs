/*
 * Carries whether the trial was answered correctly or timed out, together with timing settings,
 * for the trial's feedback step.
 */
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Newtonsoft.Json;
using NewMuri;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingFeedbackProperties : ITaskTrialFeedbackProperties
  {
    public bool isCorrect;
    public bool isTimeout;
    public DmccCuedTaskSwitchingTimingConfig timingConfig;
  }
}
