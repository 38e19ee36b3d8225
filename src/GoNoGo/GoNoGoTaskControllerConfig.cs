/*
 * Pairs the view elements with the task config that BuildTasks passes to GoNoGoTaskTasks.
 */
using UnityEngine;
using TaskPattern;

using Newtonsoft.Json;


using System.Security.Cryptography;

using BGC.Scripting;


namespace GoNoGo
{
	public class GoNoGoTaskControllerConfig : TaskPattern.ITaskControllerConfig
	{
		public ITaskViewElements viewElements;

		public GoNoGoTaskConfig taskConfig;


	}
}
