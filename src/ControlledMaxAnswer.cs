/*
 * Supplies the maximum number of answers from an adaptively controlled integer property, whose
 * settings (base value, convergence amplitude, minimum, maximum, standard value and step-size
 * factors) are declared by the IntFieldDisplay attributes.
 */
using System.Reflection.Emit;
using BGC;
using BGC.Parameters;
using UnityEngine;

[IntFieldDisplay("BaseValue", "Base Max Answer", 2, 2, 10, "")]
[IntFieldDisplay("ConvergenceValue", "Convergence Amplitude", 0, 0, 90, "")]
[IntFieldDisplay("Min", "Minimum", 2, 2, 10, "")]
[IntFieldDisplay("Max", "Maximum", 5, 2, 10, "")]
[IntFieldDisplay("StandardValue", "Standard", 2, 2, 10, "")]
[IntFieldDisplay("BaseMajorFactor", "Base Major Factor", 2, 1, 10, "")]
[IntFieldDisplay("StepsToMajorFactor", "Steps To Major Factor", 10, 1, 10, "")]
[IntFieldDisplay("BaseStepSize", "Base Step Size", 1, 0, 10, "")]

public class ControlledMaxAnswer : ControlledSimpleIntProperty, IMaxAnswer
{  

    int IMaxAnswer.GetMax() {
        return GetValue();
    }

}
