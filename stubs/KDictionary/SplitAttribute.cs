// Stand-in for KDictionary.SplitAttribute (KDictionary, a Unity inspector library): the inspector layout of a KDictionary field; it changes nothing at run time.
using System;

namespace KDictionary
{
    /// <summary>
    /// Shares the inspector row of a KDictionary field between the key and value columns, in
    /// percent of the width. Layout only: nothing reads it at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SplitAttribute : Attribute
    {
        public SplitAttribute(float minPercent = 50f, float maxPercent = 50f)
        {
        }
    }
}
