/*
 * Animates a score label counting up from an old value to a new one, then plays a particle burst
 * chosen by feature type. PopScore picks the burst, stores the completion callback and starts the
 * CountUp coroutine. CountUp steps the label about 30 times a second and calls CountingDone at the
 * end. CountingDone restarts the burst and hands off to PopScoreDone, which fires the callback
 * once.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;

namespace DorbeDex.Feedback
{
    public class FeaturedStatCountPopEffect : MonoBehaviour
    {
        public TMP_Text scoreField;
        public ParticleSystem coinBurst;
        public ParticleSystem starBurst;

        private Action _popScoreDone;
        private Coroutine _countUpCoroutine;
        private ParticleSystem _particleSystem;

        /// <summary>
        /// A second call while counting stops the running coroutine and replaces the stored
        /// callback, so only the latest done is invoked. The burst object is activated even when no
        /// counting follows.
        /// </summary>
        public void PopScore(int fromScore, int newScore, string prefix, SessionFeedbackModel.FeatureType type, Action done = null)
        {
            switch (type)
            {
                case SessionFeedbackModel.FeatureType.Dollars:
                    _particleSystem = coinBurst;
                    break;
                case SessionFeedbackModel.FeatureType.Levels:
                    _particleSystem = starBurst;
                    break;
                default:
                    Debug.Log($"Unrecognized FeatureType {type}");
                    _particleSystem = coinBurst;
                    break;
            }
            
            _particleSystem.gameObject.SetActive(true);
            _popScoreDone = done;
            
            // Equal or lower scores finish at once: the callback fires, the label is left as it is
            // and the burst is not replayed.
            if (newScore <= fromScore) {
                PopScoreDone();
                return;
            }
            
            if (_countUpCoroutine != null) {
                StopCoroutine(_countUpCoroutine);
            }
            _countUpCoroutine = StartCoroutine(CountUp(scoreField, fromScore, newScore, 1f, 30, prefix));
        }

        /// <summary>
        /// The field is cleared before invoking, so the callback runs once and may itself start a
        /// new pop.
        /// </summary>
        private void PopScoreDone()
        {
            var doneDelegate = _popScoreDone;
            _popScoreDone = null;
            doneDelegate?.Invoke();
        }

        void CountingDone()
        {
            // Stop then Play restarts the burst from its beginning even if it is still emitting.
            _particleSystem.Stop();
            _particleSystem.Play();
            PopScoreDone();
        }

        IEnumerator CountUp(TMP_Text label, int fromValue, int toValue, float dur, int fps, string prefix)
        {
            var wait = new WaitForSeconds(1f / fps);

            int previousValue = fromValue;
            // The step is rounded up so the count ends within about dur seconds: 0 to 100 at 30
            // fps over 1 s gives ceil(3.33) = 4, reaching 100 after 25 frames.
            int stepAmount = Mathf.CeilToInt((toValue - previousValue) / (fps * dur));

            while(previousValue < toValue) {
                previousValue += stepAmount;
                // The last step is clamped so the label ends exactly on toValue.
                if(previousValue > toValue)
                    previousValue = toValue;

                label.SetText(prefix + previousValue.ToString("n0"));

                yield return wait;
            }

            CountingDone();
        }
    }
}
