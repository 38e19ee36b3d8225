using System;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// The cancellation task's controller. Its rows, targets, scoring and screens are nowhere in
    /// this fragment, so it is declared with the members its bootstrapper calls only.
    /// </summary>
    public class EFMatCancellationTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("EFMatCancellationTaskController is not in this fragment");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("EFMatCancellationTaskController is not in this fragment");
    }
}
