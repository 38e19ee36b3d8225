/*
 * Supplies the maximum number of trial sets from an adaptively controlled integer property;
 * GetMax, reachable only through an IMaxSet reference, returns the property's current GetValue
 * result.
 */
using System.Reflection.Emit;
using BGC;
using BGC.Parameters;
using UnityEngine;

[IntFieldDisplay("BaseValue", "Base Max trials", 1, 1, 10, "")]
[IntFieldDisplay("ConvergenceValue", "Convergence Amplitude", 0, 0, 90, "")]
[IntFieldDisplay("Min", "Minimum", 1, 1, 10, "")]
[IntFieldDisplay("Max", "Maximum", 5, 2, 10, "")]
[IntFieldDisplay("StandardValue", "Standard", 2, 2, 10, "")]
[IntFieldDisplay("BaseMajorFactor", "Base Major Factor", 2, 1, 10, "")]
[IntFieldDisplay("StepsToMajorFactor", "Steps To Major Factor", 10, 1, 10, "")]
[IntFieldDisplay("BaseStepSize", "Base Step Size", 1, 0, 10, "")]

public class ControlledMaxSet : ControlledSimpleIntProperty, IMaxSet
{

    int IMaxSet.GetMax() {
        return GetValue();
    }

}
