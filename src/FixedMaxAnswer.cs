/*
 * Supplies a fixed, user-entered maximum number of answers through IMaxAnswer by returning the
 * stored value.
 */
using System.Reflection.Emit;
using BGC;
using BGC.Parameters;
using UnityEngine;

[IntFieldDisplay("Value", "Max answers", 4, 2, int.MaxValue, "answers")]

public class FixedMaxAnswer : SimpleValueStore<int> , IMaxAnswer {
    int IMaxAnswer.GetMax() {
        return Value;
    }

}
