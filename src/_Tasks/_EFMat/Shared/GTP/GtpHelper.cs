namespace _Tasks._EFMat.Shared.GTP
{
    /// <summary>
    /// Helpers for the general task pattern's interface-typed configs and results.
    /// </summary>
    public static class GtpHelper
    {
        /// <summary>
        /// The object as its concrete type, or null when it is null or of another type.
        /// </summary>
        public static T CastToConcreteType<T>(this object obj) where T : class
        {
            return obj as T;
        }
    }
}
