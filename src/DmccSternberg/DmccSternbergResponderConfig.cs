using BGC.MonoUtility;
using TaskPattern;
using UnityEngine;

namespace DmccSternberg
{
	public class DmccSternbergResponderConfig : GeneralTaskResponderConfig
	{
		public DmccSternbergTimingConfig 									    timingConfig;
	}
}
