using CoreTP;

namespace EFMat
{
    /// <summary>
    /// Copies of task configs for the rounds built from one config.
    /// </summary>
    public static class EFMatCloneUtil
    {
        /// <summary>
        /// A field-by-field copy: nested objects stay shared with the source.
        /// </summary>
        public static T ShallowClone<T>(T obj)
        {
            return obj.CtpShallowClone();
        }
    }
}
