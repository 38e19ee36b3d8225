/*
 * Makes shallow copies of objects by calling object.MemberwiseClone through a delegate cached once
 * per type argument. The extension method forwards to that cache, and the copy keeps the object's
 * runtime type.
 */
using System;
using System.Linq.Expressions;

namespace CoreTP
{
    public static class CoreTPCloneUtil<T>
    {
        /// <summary>
        /// Built once, on first use of the generic class for a given T.
        /// </summary>
        private static readonly Func<T, object> clone = BuildCloner();

        private static Func<T, object> BuildCloner()
        {
            var method = typeof(T).GetMethod
                ("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var func = (Func<T, object>)method.CreateDelegate(typeof(Func<T, object>));
            return func;
        }

        public static T CtpShallowClone(T obj)
        {
            return (T)clone(obj);
        }
    }

    public static class CoreTPCloneUtil
    {
        public static T CtpShallowClone<T>(this T obj)
        {
            return CoreTPCloneUtil<T>.CtpShallowClone(obj);
        }
    }
}
