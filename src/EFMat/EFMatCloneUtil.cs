using System.Reflection;

namespace EFMat
{
    /// <summary>
    /// Copies of task configs, so a task builder can change its own copy.
    /// </summary>
    public static class EFMatCloneUtil
    {
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A new object of the same type with the same field values (references are shared).
        /// </summary>
        public static T ShallowClone<T>(T source) where T : class
        {
            return source == null ? null : (T)memberwiseClone.Invoke(source, null);
        }
    }
}
