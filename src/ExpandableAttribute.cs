using UnityEngine;

///<summary>
/// Non-function Attributes that alter the behaviour of a property when user inspects it in Properties Window
///</summary>
public class ExpandableAttribute : PropertyAttribute
{
    /// <summary>
    /// Has no arguments: the attribute's presence alone marks the property for a custom inspector
    /// drawer.
    /// </summary>
    public ExpandableAttribute()
    {
    }

}
