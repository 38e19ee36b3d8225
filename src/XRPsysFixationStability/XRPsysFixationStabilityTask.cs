using System.Collections;
using System.Collections.Generic;
using BGC.Parameters;
using LightJson;
using SOM.Core;
using TaskPattern;
using UnityEngine;
using XRPsys;

namespace XRPsysFixationStability
{
    /// <summary>
    /// The fixation-stability task: one trial per flicker duration of the schedule (the minimum to
    /// the maximum in steps). Before each: the inter-trial interval (not before the first), the
    /// fixation, which ends once the gaze has held the fixation radius for the durable fixation
    /// time or, with a force-stimulus time, once that has passed (the trial is then forced), and
    /// the attention cue. The stimulus flickers (on and off phases) while the gaze is sampled; the
    /// trial holds the fixation when every sample is within the radius. Feedback shows for its
    /// time. The summary: trials, trials that held, the share of samples within the radius and the
    /// mean offset beyond the dead zone.
    /// </summary>
    public class XRPsysFixationStabilityTask : XRPsysTask
    {
        public XRPsysFixationStabilityTaskConfig TaskConfig;
        public XRPsysFixationStabilityStimulusView View;

        private readonly List<int> schedule = new List<int>();
        private int next, samples, samplesWithinRadius;
        private float offsetSum;
        private bool forced;

        public override void Begin(System.Action<ITask> taskDone)
        {
            schedule.Clear();
            int step = TaskConfig.StimFlickerDurationStepSize;
            for (int ms = TaskConfig.StimFlickerDurationMinimum; ms <= TaskConfig.StimFlickerDurationMaximum; ms += step)
            {
                schedule.Add(ms);
                if (step <= 0)
                {
                    break;
                }
            }
            next = samples = samplesWithinRadius = 0;
            offsetSum = 0;
            base.Begin(taskDone);
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            if (next >= schedule.Count)
            {
                return null;
            }
            View.FlickerMS = schedule[next++];
            return currentTrial;
        }

        protected override IEnumerator Fixation()
        {
            float held = 0, waited = 0;
            while (held * 1000 < Timing.DurableFixationMS && (Timing.ForceStimulusMS <= 0 || waited * 1000 < Timing.ForceStimulusMS))
            {
                yield return null;
                held = View.OnFixation ? held + Time.deltaTime : 0;
                waited += Time.deltaTime;
            }
            forced = held * 1000 < Timing.DurableFixationMS;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            samples += View.Samples;
            samplesWithinRadius += View.SamplesWithinRadius;
            offsetSum += View.OffsetSum;
            int period = TaskConfig.StimFlickerOnDuration + TaskConfig.StimFlickerOffDuration;
            bool held = View.SamplesWithinRadius == View.Samples;
            return new XRPsysTrialResult
            {
                isCorrect = held,
                Record = new JsonObject
                {
                    { "FlickerDurationMS", View.FlickerMS },
                    { "FlickerOnMS", TaskConfig.StimFlickerOnDuration },
                    { "FlickerOffMS", TaskConfig.StimFlickerOffDuration },
                    { "FlickerCycles", period > 0 ? Mathf.CeilToInt(View.FlickerMS / (float)period) : 0 },
                    { "Forced", forced },
                    { "Samples", View.Samples },
                    { "SamplesWithinRadius", View.SamplesWithinRadius },
                    { "MeanOffsetDegrees", View.Samples > 0 ? View.OffsetSum / View.Samples : 0 },
                    { "HeldFixation", held }
                }
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return (XRPsysTrialResult)trialResult;
        }

        protected override void FinalizeLoggers()
        {
            var counts = (SomTaskAccumulatorOutput)TaskAccumulator.Output();
            WriteSummary(new JsonObject
            {
                { "NumTrials", counts.numTrials },
                { "NumHeldFixation", counts.numCorrectTrials },
                { "WithinRadiusShare", samples > 0 ? samplesWithinRadius / (double)samples : 0 },
                { "MeanOffsetDegrees", samples > 0 ? offsetSum / samples : 0 },
                { "FixationRadius", TaskConfig.FixationRadius },
                { "CentralFixationDeadzoneRadius", TaskConfig.CentralFixationDeadzoneRadius },
                { "Scotoma", TaskConfig.ScotomaProperties?.Internal_GetSerializedData() }
            });
        }
    }
}
