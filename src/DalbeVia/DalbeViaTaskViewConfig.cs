/*
 * Task view configuration with a single flag, includeProgess, defaulting to false.
 */
using TaskPattern;
using NewMuri;
using UnityEngine;

namespace DalbeVia {
	public class DalbeViaTaskViewConfig : ITaskViewConfig {
		public bool includeProgess = false;
	}
}
