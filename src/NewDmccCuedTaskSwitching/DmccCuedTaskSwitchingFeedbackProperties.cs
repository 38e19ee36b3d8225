using BGC.Input;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.EnhancedTouch;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.XR;
using BGC.Audio;
using Logging;
using Newtonsoft.Json;
using NewMuri;
using UnityEngine.Windows;
 
namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Passes result flags and timing from a trial to the feedback stage.
  /// </summary>
  public class DmccCuedTaskSwitchingFeedbackProperties : ITaskTrialFeedbackProperties
  {
    public bool isCorrect;
    public bool isTimeout;
    public DmccCuedTaskSwitchingTimingConfig timingConfig;
  }
}
