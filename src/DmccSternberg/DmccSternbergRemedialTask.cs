/*
 * Remedial variant that logs before running the shared evaluation, and whose FailedPractice
 * returns false.
 */
using NewDmccSternberg;
namespace DmccSternberg {
	using UnityEngine;
	using EFMat;
	using TaskPattern;

	public class DmccSternbergRemedialTask : DmccSternbergTask, IRemedialTask
	{
		protected virtual bool FailedPractice()
		{
			return false;
		}

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			Debug.Log("Remedial");
			return base.EvaluateTrial(trial, trialOutput);
		}
	}
}
