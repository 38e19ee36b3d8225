using BGC.Utility;
using TaskPattern;
using UnityEngine;

namespace EFMatPasat
{
    /// <summary>
    /// Plays the numbers: each is heard as a clip named "pasat-N" on the scene's audio source (a
    /// silent 1 s placeholder); "stim" plays the trial's number and is its presentation time.
    /// </summary>
    public class EFMatPasatStimulusView : GeneralTaskView, ITaskStimulusTimesSource
    {
        public int number;

        private double _presentationTime;

        public double GetPresentationTime()
        {
            return _presentationTime;
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key == "stim")
            {
                _presentationTime = Epoch.Time;
                Hear(number);
            }
        }

        public void Hear(int heard)
        {
            AudioSource source = ((EFMatPasatTaskControllerViewElements)Elements).audioSource;
            source.clip = AudioClip.Create("pasat-" + heard, 44100, 1, 44100, false);
            source.Play();
        }
    }
}
