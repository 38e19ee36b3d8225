using System;
using System.Collections.Generic;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Runs a controller's tasks one after another and calls back once when it is done.
    /// </summary>
    public interface ITaskRunner
    {
        List<ITask> Tasks { get; set; }

        void Run(Action runTasksDone);
    }
}
