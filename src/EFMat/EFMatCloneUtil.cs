using CoreTP;

namespace EFMat
{
    /// <summary>
    /// Copies a task config for each phase builder, so one phase's changes to top-level fields do
    /// not reach the others; referenced objects (datasets, lists) stay shared.
    /// </summary>
    public static class EFMatCloneUtil
    {
        public static T ShallowClone<T>(T obj)
        {
            return obj.CtpShallowClone();
        }
    }
}
