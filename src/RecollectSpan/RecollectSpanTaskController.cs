using System;
using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// The Recollect span task; its trials, display and scoring are not in the build.
    /// </summary>
    public class RecollectSpanTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException(GetType().Name);

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException(GetType().Name);

        public ITaskOutput TaskOutput() => throw new NotSupportedException(GetType().Name);
    }
}
