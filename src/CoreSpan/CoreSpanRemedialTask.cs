/*
 * Remedial task that never reports failed practice. Before its first trial it shows a splash
 * screen and delays the normal pretrial until the ready button is clicked. Later trials go
 * straight to the base pretrial.
 */
using TaskPattern;
using EFMat;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSpan {
  public class CoreSpanRemedialTask : CoreSpanPracticeTask, IRemedialTask {
    protected override bool FailedPractice() {
      return false;
    }

    protected override void DoPretrial(ITaskTrial trial) {
      if (IsFirstTrial) {
        var elements = (TaskViewPresenter.TaskView as CoreSpanTaskView).GetElements.remedialSplashViewElements;
        elements.container.gameObject.SetActive(true);
        // The lambda captures the first trial so that the click can continue that trial's
        // pretrial.
        elements.readyButton.GetComponent<Button>().onClick.AddListener(
          () => ReadyButtonClicked(trial));
      } else {
        base.DoPretrial(trial);
      }
    }

    protected void ReadyButtonClicked(ITaskTrial trial) {
      var elements = (TaskViewPresenter.TaskView as CoreSpanTaskView).GetElements.remedialSplashViewElements;
      elements.container.gameObject.SetActive(false);
      // Removing the listeners keeps a later display of the splash from firing this trial's
      // closure again.
      elements.readyButton.GetComponent<Button>().onClick.RemoveAllListeners();
      base.DoPretrial(trial);
    }

    protected bool IsFirstTrial {
      get {
        // The trial index is 0 only for the first trial.
        return GetTrialIndex() == 0;
      }
    }
  }
}
