/*
 * Runs the response phase with a timeout and builds the timing output. It reads the two timestamps
 * from the view that sent the response, and sets responseTime to -1 when the trial timed out.
 */
using TaskPattern;
using UnityEngine;

namespace DalbeVia
{
	public class DalbeViaResponder : GeneralTaskResponder
	{
		private DalbeViaResponderConfig _config => Config as DalbeViaResponderConfig;

		protected override bool CanTimeout()
		{
			return true;
		}

		protected override float TimeoutDurationInSeconds()
		{
			if(_config == null){
				// Uses 15 seconds when no DalbeViaResponderConfig is set.
				return 15f;
			}
			return _config.timingConfig.trialTimeoutTime;
		}

		protected override void DoFinishBegin()
		{
			base.DoFinishBegin();
			(TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
		}

		/// <summary>
		/// On timeout responseTime is -1; the sender must implement IDalbeViaResponderSource.
		/// </summary>
		protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
		{
			// The sender is also read on timeout, for responseStartTime, so it must not be null.
			var temp = sender as IDalbeViaResponderSource;

			return new DalbeViaResponderOutput
			{
				startTime = _startTime,
				responseTime = _noResponseTimeout? -1 : temp.GetResponseTime(),
				responseStartTime = temp.GetResponseStartTime(),
				elapsedTime = _elapsedTime,
				timedOut = _noResponseTimeout
			};
		}
	}
}
