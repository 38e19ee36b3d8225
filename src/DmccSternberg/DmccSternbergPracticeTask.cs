/*
 * Practice variant of the task that counts evaluated trials and reports failedPractice through an
 * EFMatTaskOutput.
 */
using NewDmccSternberg;
namespace DmccSternberg 
{
	using EFMat;
	using TaskPattern;
	using UnityEngine;
using UnityEngine.EventSystems;

	public class DmccSternbergPracticeTask : DmccSternbergTask, IPracticeTask, IAbortablePracticeTask
	{
		protected int	practiceErrors;

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			var result = base.EvaluateTrial(trial, trialOutput) as DmccSternbergTaskTrialResult;
			
			Debug.Log("Practice");

			// Incremented once per evaluated trial, whatever the result.
			practiceErrors++;

			return result;
		}
		
		protected int PracticeMissCount()
		{
			return practiceErrors;
		}
		
		protected virtual bool FailedPractice()
		{
			return (PracticeMissCount() >= 0);
		}
		
		public override ITaskOutput TaskOutput()
		{
			// A new output object is built on each call, so failedPractice reflects the count at
			// that moment.
			return new  EFMatTaskOutput
			{
				failedPractice	= FailedPractice()
			};
		}
	}
}
