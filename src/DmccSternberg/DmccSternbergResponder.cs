/*
 * Times the response window and packages the response view's timestamps into a
 * DmccSternbergResponderOutput.
 */
using EFMat;
using TaskPattern;
using UnityEngine;
using BGC.Utility;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergResponder : GeneralTaskResponder
	{
		private DmccSternbergResponderConfig _config => Config as DmccSternbergResponderConfig;
		
		protected override bool CanTimeout()
		{
			return true;
		}

		protected override float TimeoutDurationInSeconds()
		{
			// Without a DmccSternbergResponderConfig the timeout falls back to 15 seconds.
			if (_config == null)
			{
				return 15.0f;
			}
			return _config.timingConfig.trialTimeoutTime;
		}

		protected override void DoFinishBegin()
		{
			base.DoFinishBegin();
			(TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
		}

		protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
		{
			// The sender must implement IDmccSternbergResponderSource, as
			// DmccSternbergResponseView does, to supply the timestamps; a timed-out trial reports
			// responseTime -1.
			var source					= (sender as IDmccSternbergResponderSource);

			return new DmccSternbergResponderOutput
			{
				startTime				= _startTime,
				responseTime            = _noResponseTimeout ? -1 : source.GetResponseTime(),
				responseStartTime       = source.GetResponseStartTime(),
				elapsedTime				= _elapsedTime,
				timedOut				= _noResponseTimeout
			};
		}
	}
	
}
