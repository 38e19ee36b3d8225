/*
 * Responder settings; timingConfig supplies trialTimeoutTime to DmccSternbergResponder.
 */
using BGC.MonoUtility;
using TaskPattern;
using UnityEngine;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergResponderConfig : GeneralTaskResponderConfig
	{
		public DmccSternbergTimingConfig 									    timingConfig;
	}
}
