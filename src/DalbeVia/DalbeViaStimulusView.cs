/*
 * Shows the stimulus arrows for a trial and hides them when the view is dismissed. It takes its
 * sprites from the item config that DalbeViaTask assigns before each trial. Feedback sends
 * timed-out and answered trials down separate paths, and both finish at once.
 */
using TaskPattern;
using System;
using UnityEngine;

namespace DalbeVia
{
	public class DalbeViaStimulusView : GeneralTaskView, ITaskTrialFeedback
	{
		/// <summary>
		/// Used for timeout feedback completion
		/// </summary>
		private Action<ITaskTrialFeedback> _timeoutFeedbackDone;

		private DalbeViaStimulusViewElements _elements => Elements as DalbeViaStimulusViewElements;
		private DalbeViaStimulusViewConfig _config => Config as DalbeViaStimulusViewConfig;
		
		protected override bool DoPresent()
		{
			_elements.container.gameObject.SetActive(true);

			// Turns on the display
			ShowStims();


			return false;
		}

		protected override bool DoDismiss()
		{
			// Hides the display
			HideStims();

			_elements.container.gameObject.SetActive(false);

			return false;
		}

		/// <summary>
		/// Turns on the display of the stimulus arrows
		/// </summary>
		private void ShowStims()
		{
			_elements.arrows.container.gameObject.SetActive(true);
			// The stimulus sprite count drives the loop, so images needs at least that many
			// entries.
			for (int i = 0; i < _config.itemConfig.stimArrows.Count; i++)
			{
				_elements.arrows.images[i].sprite = _config.itemConfig.stimArrows[i];

			}
		}

		private void HideStims()
		{
			_elements.arrows.container.gameObject.SetActive(false);
		}
		public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
		{

			// properties must be DalbeViaFeedbackProperties; any other type gives null here and
			// then a NullReferenceException.
			DalbeViaFeedbackProperties output = properties as DalbeViaFeedbackProperties;

			if (output.isTimeout)
			{
				DoTimeoutFeedback(output, done);
				return;
			}

			DoNormalFeedback(output, done);

		}

		private void DoNormalFeedback(DalbeViaFeedbackProperties feedbackProperties, Action<ITaskTrialFeedback> done)
		{
			// Answered trials get no visible feedback, so the view reports completion straight
			// away.
			done?.Invoke(this);
		}

		private void DoTimeoutFeedback(DalbeViaFeedbackProperties feedbackProperties, Action<ITaskTrialFeedback> done)
		{
			// The callback is stored so it can be cleared before it is invoked.
			_timeoutFeedbackDone = done;

			DoTimeoutFeedbackDone();
		}

		private void DoTimeoutFeedbackDone()
		{
			// Swap and clear out the completion so it is not called more than once
			Action<ITaskTrialFeedback> feedbackComplete = _timeoutFeedbackDone;
			_timeoutFeedbackDone = null;

			feedbackComplete?.Invoke(this);
		}
	}
}
