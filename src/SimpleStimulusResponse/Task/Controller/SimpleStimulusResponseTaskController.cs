using System;
using TaskPattern;

namespace SimpleStimulusResponse.Task.Controller
{
    /// <summary>
    /// The simple stimulus-response task; its trials, display and scoring are not in the build.
    /// </summary>
    public class SimpleStimulusResponseTaskController : ITaskController
    {
        public string BatteryName { get; set; }

        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("SimpleStimulusResponseTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("SimpleStimulusResponseTaskController");
    }
}
