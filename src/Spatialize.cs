/*
 * Defines the left-right spatialization angle choices: controlled, fixed and random. Each group
 * holds an angle envelope picked in the editor and forwards GetAngle(target) to it, so the types
 * differ only in how the angle is produced.
 */
using BGC.Parameters;

/// <summary>
/// The display keys here name fields of the ControlledDoubleProperty base; the angle fields are
/// edited within 0 to 90 degrees.
/// </summary>
[PropertyChoiceTitle("Linear", "", ChoiceRenderingModifier.Default)]
[DoubleFieldDisplay("BaseValue", "Base Angle", 30, 0, 90)]
[DoubleFieldDisplay("ConvergenceValue", "Convergence Amplitude", 0, 0, 90)]
[DoubleFieldDisplay(nameof(Min), "Minimum Angle", 5, 0, 90)]
[DoubleFieldDisplay(nameof(Max), "Maximum Angle", 50, 0, 90)]
[DoubleFieldDisplay(nameof(StandardValue), "Standard Angle", 0, 0, 90)]
[DoubleFieldDisplay("BaseMajorFactor", "Base Major Factor", 2, 1, 90)]
[DoubleFieldDisplay("StepsToMajorFactor", "Steps To Major Factor", 10, 1, 90)]
[DoubleFieldDisplay("BaseStepSize", "Base Step Size", 5, 0, 90)]
public class ControlledLinearLRAngle : ControlledDoubleProperty, ILRSpatializeAngleEnvelope
{
    double ILRSpatializeAngleEnvelope.GetAngle(bool target)
    {
        // The value comes from the base property's GetValue, which receives the target flag.
        return GetValue(target);
    }
}

[PropertyChoiceTitle("Controlled", "", ChoiceRenderingModifier.Alt)]
public class ControlledSpatialize : StimulusPropertyGroup, ILRSpatializeAngle
{
    /// <summary>
    /// Only ControlledLinearLRAngle is offered as the envelope choice in the editor.
    /// </summary>
    [AppendSelection(typeof(ControlledLinearLRAngle))]
    public ILRSpatializeAngleEnvelope LRSpatializeAngleEnvelope { get; set; }
    
    double ILRSpatializeAngle.GetAngle(bool target)
    {
        // Throws NullReferenceException if no envelope has been selected; the same holds for the
        // other two groups.
        return LRSpatializeAngleEnvelope.GetAngle(target);
    }
}

[PropertyChoiceTitle("Linear", "", ChoiceRenderingModifier.Default)]
[DoubleFieldDisplay(nameof(Value), "Angle", 30, 0, 60)]
[DoubleFieldDisplay(nameof(StandardValue), "Standard Angle", 30, 0, 60)]
public class FixedLinearLRAngle : SimpleDoubleValueStore, ILRSpatializeAngleEnvelope
{
    double ILRSpatializeAngleEnvelope.GetAngle(bool target)
    {
        // The target gets Value as entered; the standard gets what StandardBehavior derives from
        // that same Value.
        return target ? Value : StandardBehavior.GetStandard(Value);
    }
}

[PropertyChoiceTitle("Fixed", "", ChoiceRenderingModifier.Default)]
public class FixedSpatialize : StimulusPropertyGroup, ILRSpatializeAngle
{
    [AppendSelection(typeof(FixedLinearLRAngle))]
    public ILRSpatializeAngleEnvelope LRSpatializeAngleEnvelope { get; set; }
    
    double ILRSpatializeAngle.GetAngle(bool target)
    {
        return LRSpatializeAngleEnvelope.GetAngle(target);
    }
}

[PropertyChoiceTitle("Random", "", ChoiceRenderingModifier.Default)]
[DoubleFieldDisplay(nameof(Value), "Min", 0, 0, 89)]
[DoubleFieldDisplay(nameof(Max), "Max", 1, 1, 90)]
[DoubleFieldDisplay(nameof(StandardValue), "Standard Angle", 0, 0, 89)]
public class RandomLinearLRAngle : SimpleDoubleValueStore, ILRSpatializeAngleEnvelope
{
    double ILRSpatializeAngleEnvelope.GetAngle(bool target)
    {
        // A shared Random is used for every call, and the target flag is ignored, so target and
        // standard draws come from the same range. Example: Value 10 and Max 30 give an angle in
        // [10, 30).
        return Value + (BGC.Mathematics.CustomRandom.NextDouble() * (Max - Value));
    }
    /// <summary>
    /// Upper end of the draw range; the editor allows 1 to 90 here, while Value allows 0 to 89.
    /// </summary>
    [DisplayInputField("Max")]
    public double Max { get; set; }
}

[PropertyChoiceTitle("Random", "", ChoiceRenderingModifier.Default)]
public class RandomSpatialize : StimulusPropertyGroup, ILRSpatializeAngle
{
    [AppendSelection(typeof(RandomLinearLRAngle))]
    public ILRSpatializeAngleEnvelope LRSpatializeAngleEnvelope { get; set; }
    double ILRSpatializeAngle.GetAngle(bool target)
    {
        return LRSpatializeAngleEnvelope.GetAngle(target);
    }
}
