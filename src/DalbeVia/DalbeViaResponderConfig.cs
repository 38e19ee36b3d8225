/*
 * Adds task timing, including trialTimeoutTime, to the responder config.
 */
using UnityEngine;
using TaskPattern;
using NewMuri;

namespace DalbeVia
{
	public class DalbeViaResponderConfig : GeneralTaskResponderConfig
	{
		public DalbeViaTimingConfig timingConfig;
	}
}
