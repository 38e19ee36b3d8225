using System;
using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// The n-back task; its trials, display and scoring are not in the build.
    /// </summary>
    public class CoreNBackTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException(GetType().Name);

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException(GetType().Name);

        public ITaskOutput TaskOutput() => throw new NotSupportedException(GetType().Name);
    }
}
