/*
 * Shows one of three feedback views and fades a shared canvas group over a given duration.
 * ShowFeedback picks the view, cancels any fade still running and starts AnimateFeedback, which
 * sets alpha to full, lets the curve drive it over the duration and ends at zero. The animation
 * field holds the running fade, so repeated calls restart the fade rather than overlap.
 */
using System.Collections;
using BGC.Utility;
using UnityEngine;

namespace PolyRules
{
    public class PolyRulesTaskFeedbackAnimator : MonoBehaviour
    {
        [SerializeField] private CanvasGroup canvasGroup;
        [SerializeField] private GameObject correctView, incorrectView, timedOutView;

        [SerializeField] private AnimationCurve alphaCurve;

        private Coroutine animation;

        private void Start()
        {
            canvasGroup.alpha = 0;
            timedOutView.SetActive(false);
            correctView.SetActive(false);
            incorrectView.SetActive(false);
        }

        public void ShowFeedback(bool isCorrect, bool timedOut, float duration)
        {
            // A timeout overrides isCorrect, so only the timed-out view shows.
            if (timedOut)
            {
                timedOutView.SetActive(true);
                correctView.SetActive(false);
                incorrectView.SetActive(false);
            }
            else
            {
                timedOutView.SetActive(false);
                correctView.SetActive(isCorrect);
                incorrectView.SetActive(!isCorrect);
            }

            // Stopping the old fade keeps two coroutines from writing alpha at once; the new one
            // resets alpha to 1 straight away.
            if (animation != null)
            {
                StopCoroutine(animation);
            }

            animation = StartCoroutine(AnimateFeedback(duration));
        }

        private IEnumerator AnimateFeedback(float duration)
        {
            canvasGroup.alpha = 1f;

            yield return CoroutineUtility.TimedCoroutineForwardTime(duration, t =>
            {
                // Dividing t by duration samples the curve on 0 to 1: with duration 2, t = 0.5
                // reads the curve at 0.25.
                canvasGroup.alpha = alphaCurve.Evaluate(t / duration);
            }, () =>
            {
            });

            canvasGroup.alpha = 0;
        }
    }
}
