/*
 * Selection attribute offering FixedValueSource, AlgorithmValueSource and RovingValueSource, with
 * an optional default value applied when one of them is built. Without a default, ApplyDefaults
 * changes nothing. With one, a fixed source gets it as its Value, a roving source is partly built
 * and then gets it as its default center, and an algorithm source is left untouched.
 */
using System;

namespace Algorithm.ValueSource;

using BGC.Parameters;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
public class ValueSourceSelectionAttribute : AppendSelectionAttribute
{
    private readonly double? defaultFixedValue;

    public ValueSourceSelectionAttribute()
        : base(typeof(FixedValueSource), typeof(AlgorithmValueSource), typeof(RovingValueSource))
    {
        defaultFixedValue = null;
    }

    public ValueSourceSelectionAttribute(double defaultFixedValue)
        : base(typeof(FixedValueSource), typeof(AlgorithmValueSource), typeof(RovingValueSource))
    {
        this.defaultFixedValue = defaultFixedValue;
    }

    public override void ApplyDefaults(IPropertyGroup builtGroup)
    {
        if (defaultFixedValue.HasValue && builtGroup is FixedValueSource fixedValueSource)
        {
            fixedValueSource.Value = defaultFixedValue.Value;
            return;
        }

        if (defaultFixedValue.HasValue && builtGroup is RovingValueSource rovingValueSource)
        {
            rovingValueSource.BuildPartialPropertyGroup();
            rovingValueSource.SetDefaultCenterValue(defaultFixedValue.Value);
        }
    }
}
