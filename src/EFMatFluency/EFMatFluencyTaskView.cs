/*
 * Task-level view for the fluency task: presenting it activates the container, and it wraps the
 * assessment timer so that EFMatFluencyTask can start it, query it and decide when the task should
 * end. The timer duration comes from the view config's assessmentTimer.
 */
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyTaskView : GeneralTaskView
    {
        private EFMatFluencyTaskViewElements _elements => Elements as EFMatFluencyTaskViewElements;
        private EFMatFluencyTaskViewConfig _config => Config as EFMatFluencyTaskViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            return false;
            
        }

        public void StartTimer()
        {
            // A duration of zero or less hides the timer and returns without starting it.
            if( _config.assessmentTimer <= 0)
            {
                _elements.timer.gameObject.SetActive(false);
                return;
            }
            
            _elements.timer.gameObject.SetActive(true);
            _elements.timer.StartTimer(_config.assessmentTimer, null);

        }

        public bool TimerHasBeenStarted()
        {
            return _elements.timer.HasBeenStarted;
        }

        public float GetTimerDuration()
        {
            return _config.assessmentTimer;
        }

        public bool TimerAlreadyRunning()
        {
            // Only remaining time above zero counts as running, so an expired timer reads as not
            // running.
            return _elements.timer.GetRemainingTime() > 0.0f;
        }

        public void KillTimer()
        {
            _elements.timer.KillTimer();
        }
    }
}
