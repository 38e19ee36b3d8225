using System;

namespace TaskPattern
{
    /// <summary>
    /// A view: given elements and a config, presented and dismissed with a callback for each.
    /// </summary>
    public interface ITaskView
    {
        void SetElements(ITaskViewElements elements);

        void SetConfig(ITaskViewConfig config);

        void Present(Action<ITaskView> done);

        void Dismiss(Action<ITaskView> done);
    }
}
