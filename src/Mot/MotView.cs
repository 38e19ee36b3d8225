/*
 * Runs one MOT trial's screen from the sequence's show and hide calls. "cue" (Place) fills the
 * shared positions and directions arrays. "track" starts a coroutine that moves the dots while a
 * flag stays set, and the "track" hide clears it. "probe" stamps the presentation time and enables
 * the answer buttons, and a click passes the answer to the handle stored by
 * OnSequenceResponseNeeded. The arrays only exist after "cue", so "track", "probe" and
 * ProbePosition rely on it running first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BGC.Utility;
using CoreSequence;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Mot
{
    /// <summary>
    /// The dots in their circular field (sizes in degrees of visual angle, drawn at the device's
    /// pixels per degree): "cue" places them at random (clear of the fixation point and of each
    /// other) and marks the targets; "track" moves them all at the dot velocity, each turning by
    /// the random deviation and bouncing off the field's edge; "probe" marks one dot and lets Yes
    /// (a target) or No answer. The correct or incorrect sign then shows for the feedback time
    /// (the time-out feedback time without an answer).
    /// </summary>
    public class MotView : GeneralTaskResponseView, ITaskTrialFeedback, ITaskStimulusTimesSource
    {
        /// <summary>
        /// Stays null when the sequence's handle is not a bool handle; Answer then only disables
        /// the buttons.
        /// </summary>
        private ISequenceResponseHandle<bool> _responseHandle;
        /// <summary>
        /// Dot centres in degrees from the field centre, one per placed dot. ProbePosition reads
        /// them after tracking, so it gives where the probe stopped.
        /// </summary>
        private Vector2[] _positions;
        /// <summary>
        /// Each dot's heading in radians, changed by the deviation and by bounces.
        /// </summary>
        private float[] _directions;
        /// <summary>
        /// Clearing this ends Track, though a frame already pending may still make one more step.
        /// </summary>
        private bool _tracking;
        private double _presentationTime;

        private MotTaskControllerViewElements _elements => (MotTaskControllerViewElements)Elements;
        private MotTrialConfig _config => (MotTrialConfig)Config;
        private MotSizingConfig _sizing => _config.taskConfig.sizingConfig;

        /// <summary>
        /// The probe index must be below the number of placed dots.
        /// </summary>
        public Vector2 ProbePosition => _positions[_config.probe];

        public double GetPresentationTime()
        {
            return _presentationTime;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking handlers, which would answer twice
            // per click.
            RemoveListeners();
            _elements.yes.onClick.AddListener(() => Answer(true));
            _elements.no.onClick.AddListener(() => Answer(false));
        }

        protected override void RemoveListeners()
        {
            _elements.yes.onClick.RemoveAllListeners();
            _elements.no.onClick.RemoveAllListeners();
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            _responseHandle = responseHandle as ISequenceResponseHandle<bool>;
        }

        public override void ShowElement(string key, object content = null)
        {
            switch (key)
            {
                case "cue":
                    Place();
                    for (int i = 0; i < _elements.dots.Count; i++)
                    {
                        // Buttons past the placed count are hidden; with 6 configured dots and 8
                        // buttons, buttons 6 and 7 are hidden.
                        _elements.dots[i].gameObject.SetActive(i < _positions.Length);
                        _elements.dots[i].interactable = false;
                    }
                    _config.targets.ForEach(i => Caption(i, "target"));
                    // Answers are possible only while the probe shows.
                    _elements.yes.interactable = _elements.no.interactable = false;
                    break;
                case "track":
                    _tracking = true;
                    TaskPatternCoroutineHost.Run(Track());
                    break;
                case "probe":
                    // MotTask subtracts this from the response time to get the reaction time.
                    _presentationTime = Epoch.Time;
                    Caption(_config.probe, "probe");
                    _elements.yes.interactable = _elements.no.interactable = true;
                    break;
            }
        }

        public override void HideElement(string key)
        {
            switch (key)
            {
                case "cue":
                    _config.targets.ForEach(i => Caption(i, ""));
                    break;
                case "track":
                    _tracking = false;
                    break;
                case "probe":
                    Caption(_config.probe, "");
                    _elements.yes.interactable = _elements.no.interactable = false;
                    break;
            }
        }

        private void Answer(bool isTarget)
        {
            // Disabling at the first click keeps a second click from responding again.
            _elements.yes.interactable = _elements.no.interactable = false;
            _responseHandle?.Respond(isTarget);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var result = (MotTaskTrialResult)properties;
            MotTimingConfig timing = _config.taskConfig.TimingConfig;
            // A timed-out result is never correct, so it shows the incorrect sign.
            _elements.correct.SetActive(result.isCorrect);
            _elements.incorrect.SetActive(!result.isCorrect);
            RunAfterDelay(result.timedOut ? timing.timedoutFeedbackTime : timing.feedbackTime, () =>
            {
                _elements.correct.SetActive(false);
                _elements.incorrect.SetActive(false);
                done(this);
            });
        }

        /// <summary>
        /// Random places and directions, each dot at least the fixation distance from the centre,
        /// the dots distance from the others and its radius inside the field (given up after 100
        /// tries a dot).
        /// </summary>
        private void Place()
        {
            int count = Math.Min(_config.taskConfig.numberOfDots, _elements.dots.Count);
            // Largest centre distance that keeps the whole dot inside; field radius 10 and dot
            // radius 0.5 give 9.5.
            float room = _sizing.circularFieldRadius - _sizing.dotRadius;
            var placed = new List<Vector2>();
            _directions = new float[count];
            for (int i = 0; i < count; i++)
            {
                Vector2 p = Vector2.zero;
                for (int tries = 0; tries < 100; tries++)
                {
                    float angle = UnityEngine.Random.Range(0f, 2 * Mathf.PI);
                    // The square root spreads points evenly over the disc's area; a uniform value
                    // of 0.25 puts the dot at half of room.
                    p = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * room * Mathf.Sqrt(UnityEngine.Random.value);
                    // Centres must be at least dotsDistance plus two radii apart, so edges keep a
                    // gap of dotsDistance.
                    if (p.magnitude >= _sizing.fixationDistance && placed.TrueForAll(q => Vector2.Distance(p, q) >= _sizing.dotsDistance + 2 * _sizing.dotRadius))
                    {
                        break;
                    }
                }
                // If all 100 tries fail, the last candidate is kept anyway.
                placed.Add(p);
                _directions[i] = UnityEngine.Random.Range(0f, 2 * Mathf.PI);
            }
            _positions = placed.ToArray();
            Draw();
        }

        private IEnumerator Track()
        {
            float room = _sizing.circularFieldRadius - _sizing.dotRadius;
            while (_tracking)
            {
                yield return null;
                for (int i = 0; i < _positions.Length; i++)
                {
                    // The deviation is added once per frame, not per second; without an algorithm
                    // dots keep their heading.
                    _directions[i] += (float)(_config.taskConfig.RandomDeviationAlgorithm?.GetDeviation() ?? 0);
                    // dotVelocity is in degrees per second, scaled by the frame time.
                    var step = new Vector2(Mathf.Cos(_directions[i]), Mathf.Sin(_directions[i])) * _config.taskConfig.dotVelocity * Time.deltaTime;
                    Vector2 next = _positions[i] + step;
                    if (next.magnitude > room)
                    {
                        Vector2 normal = next.normalized;
                        // Mirrors the step about the radial normal. A dot moving straight out
                        // along +x, step (s,0), reflects to (-s,0) and heading pi.
                        Vector2 reflected = step - 2 * Vector2.Dot(step, normal) * normal;
                        _directions[i] = Mathf.Atan2(reflected.y, reflected.x);
                        // Puts the dot back on the boundary rather than past it.
                        next = normal * room;
                    }
                    _positions[i] = next;
                }
                Draw();
            }
        }

        private void Draw()
        {
            // Screen pixels per unit of physical height times the length one degree spans at the
            // viewing distance. 1080 px over 30 units at distance 60 gives 36 × 1.047 ≈ 37.7 px
            // per degree.
            float pixelsPerDegree = Screen.height / _sizing.physicalHeight * _sizing.viewingDistance * Mathf.Tan(Mathf.Deg2Rad);
            for (int i = 0; i < _positions.Length; i++)
            {
                // Positions are relative to the dots' parent, whose origin is the field centre.
                _elements.dots[i].transform.localPosition = _positions[i] * pixelsPerDegree;
            }
        }

        private void Caption(int dot, string text)
        {
            _elements.dots[dot].GetComponentInChildren<Text>().text = text;
        }
    }
}
