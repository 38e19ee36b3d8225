/*
 * Extends the general task timing configuration with one float field, itiDuration.
 */
using TaskPattern;
using NewMuri;
using UnityEngine;

namespace DalbeVia {
	public class DalbeViaTimingConfig : GeneralTaskTimingConfig {
		public float itiDuration;
	}
}
