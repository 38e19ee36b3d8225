using System;

namespace BGC.Parameters;

/// <summary>
/// A setting a difficulty algorithm may control: it starts at BaseValue and stays within Min and
/// Max; the convergence and step settings tell a controlling algorithm how to move it, and
/// StandardValue is what non-target trials use. No algorithm in the build controls a setting (the
/// tasks register no controlled parameters), so the value is the base value within its bounds.
/// </summary>
public abstract class ControlledPropertyBase<T> : CommonPropertyGroup where T : struct, IComparable<T>
{
    [DisplayInputField("BaseValue")]
    public T BaseValue { get; set; }

    [DisplayInputField("ConvergenceValue")]
    public T ConvergenceValue { get; set; }

    [DisplayInputField("Min")]
    public T Min { get; set; }

    [DisplayInputField("Max")]
    public T Max { get; set; }

    [DisplayInputField("StandardValue")]
    public T StandardValue { get; set; }

    [DisplayInputField("BaseMajorFactor")]
    public T BaseMajorFactor { get; set; }

    [DisplayInputField("StepsToMajorFactor")]
    public T StepsToMajorFactor { get; set; }

    [DisplayInputField("BaseStepSize")]
    public T BaseStepSize { get; set; }

    /// <summary>
    /// The current value: the base value held within Min and Max.
    /// </summary>
    public T GetValue()
    {
        if (BaseValue.CompareTo(Min) < 0)
        {
            return Min;
        }
        return BaseValue.CompareTo(Max) > 0 ? Max : BaseValue;
    }

    /// <summary>
    /// The current value for a target trial, the standard for any other.
    /// </summary>
    public T GetValue(bool target) => target ? GetValue() : StandardValue;
}
