// Stand-in for KDictionary<TKey, TValue> (KDictionary, a Unity inspector library): a dictionary that Unity can serialize and show in the inspector; here a plain Dictionary.
using System;
using System.Collections.Generic;

/// <summary>
/// A serializable dictionary; asset classes derive a closed type from it, e.g.
/// <c>class KeyedColors : KDictionary&lt;string, Color&gt; { }</c>, and read it by key.
/// </summary>
[Serializable]
public class KDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
}
