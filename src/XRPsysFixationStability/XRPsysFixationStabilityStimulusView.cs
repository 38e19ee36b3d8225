using System.Collections;
using TaskPattern;
using UnityEngine;
using XRPsys;

namespace XRPsysFixationStability
{
    /// <summary>
    /// The fixation-stability stimulus: it flickers (drawn by nothing) for FlickerMS while the eye
    /// tracker's gaze is sampled every frame: how many samples, how many within the fixation
    /// radius, and their summed offset beyond the central dead zone, in degrees.
    /// </summary>
    public class XRPsysFixationStabilityStimulusView : XRPsysStimulusView
    {
        public EyeTrackerWrapper EyeTracker;
        public XRPsysFixationStabilityTaskConfig TaskConfig;
        public int FlickerMS;

        public int Samples { get; private set; }
        public int SamplesWithinRadius { get; private set; }
        public float OffsetSum { get; private set; }

        public bool OnFixation => EyeTracker.GazeDegrees.magnitude <= TaskConfig.FixationRadius;

        protected override bool DoPresent()
        {
            Samples = SamplesWithinRadius = 0;
            OffsetSum = 0;
            TaskPatternCoroutineHost.Run(Flicker());
            return true;
        }

        private IEnumerator Flicker()
        {
            float start = Time.time;
            while ((Time.time - start) * 1000 < FlickerMS)
            {
                Samples++;
                SamplesWithinRadius += OnFixation ? 1 : 0;
                OffsetSum += Mathf.Max(0, EyeTracker.GazeDegrees.magnitude - TaskConfig.CentralFixationDeadzoneRadius);
                yield return null;
            }
            PresentDone();
        }
    }
}
