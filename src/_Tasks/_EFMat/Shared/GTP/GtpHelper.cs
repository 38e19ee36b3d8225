using System;
using Stimuli;

namespace _Tasks._EFMat.Shared.GTP
{
    /// <summary>
    /// Helpers of the general task pattern's bootstrappers.
    /// </summary>
    public static class GtpHelper
    {
        /// <summary>
        /// The assessment's task configuration as the task's own settings class; throws
        /// InvalidCastException, naming both types, when it is another task's.
        /// </summary>
        public static T CastToConcreteType<T>(this ITaskConfiguration configuration) where T : class, ITaskConfiguration
        {
            return configuration as T ?? throw new InvalidCastException(
                $"The task configuration is {configuration?.GetType().Name ?? "missing"}, not {typeof(T).Name}.");
        }
    }
}
