/*
 * Feedback inputs for a trial; DmccSternbergResponseView.PresentTrialFeedback does not read them.
 */
using TaskPattern;
using UnityEngine;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergFeedbackProperties : ITaskTrialFeedbackProperties
	{
		public bool isCorrect;
		public bool isTimeout;
		public DmccSternbergTimingConfig timingConfig;
	}
}
