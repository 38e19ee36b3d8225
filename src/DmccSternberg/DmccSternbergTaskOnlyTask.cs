/*
 * Task-only variant that logs and then runs the shared DmccSternbergTask evaluation unchanged.
 */
using NewDmccSternberg;
namespace DmccSternberg
{
	using EFMat;
	using TaskPattern;
	using UnityEngine;
	using UnityEngine.EventSystems;

	public class DmccSternbergTaskOnlyTask : DmccSternbergTask, IPracticeTask
	{
		protected int	practiceErrors;

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			Debug.Log("Task Only");
			
			return base.EvaluateTrial(trial, trialOutput);
		}
	}
}
