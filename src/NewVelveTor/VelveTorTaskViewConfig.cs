/*
 * Task view config with a progress-display flag.
 */
using UnityEngine;
using NewMuri;
using TaskPattern;

namespace NewVelveTor
{
	public class VelveTorTaskViewConfig : ITaskViewConfig
	{
		public bool includeProgess;
	}
}
