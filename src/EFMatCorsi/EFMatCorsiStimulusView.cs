/*
 * Drives the board's lights through one trial's demonstration. PreparePresent clears the stored
 * time and all lights, each "cue" show adds a light, and a "cue" hide clears them all.
 * GetPresentationTime reports the stored time.
 */
using BGC.Utility;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    /// <summary>
    /// Lights the sequence's blocks one at a time ("cue" with the block's index); the first lit
    /// block is the trial's presentation time.
    /// </summary>
    public class EFMatCorsiStimulusView : GeneralTaskView, ITaskStimulusTimesSource
    {
        private double _presentationTime;

        private EFMatCorsiTaskViewElements _elements => Elements as EFMatCorsiTaskViewElements;

        public double GetPresentationTime()
        {
            return _presentationTime;
        }

        protected override void PreparePresent()
        {
            _presentationTime = 0;
            _elements.lights.ForEach(light => light.SetActive(false));
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key != "cue" || !(content is int block))
            {
                return;
            }
            // Zero means no block has been lit yet, so only the first cue sets the time;
            // PreparePresent resets it for each trial.
            if (_presentationTime == 0)
            {
                _presentationTime = Epoch.Time;
            }
            // Lights already on stay lit; only HideElement with "cue" turns them off.
            _elements.lights[block].SetActive(true);
        }

        public override void HideElement(string key)
        {
            if (key == "cue")
            {
                _elements.lights.ForEach(light => light.SetActive(false));
            }
        }
    }
}
