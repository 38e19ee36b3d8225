using System;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Settings of a mock trial view; each task's mock trial adds its own.
    /// </summary>
    [Serializable]
    public class EFMatMockTrialViewConfig : ITaskViewConfig
    {
    }
}
