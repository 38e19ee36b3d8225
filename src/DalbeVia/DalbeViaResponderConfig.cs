using UnityEngine;
using TaskPattern;
using MURI;

namespace DalbeVia
{
	public class DalbeViaResponderConfig : GeneralTaskResponderConfig
	{
		public DalbeViaTimingConfig timingConfig;
	}
}
