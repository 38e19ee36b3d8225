/*
 * Supplies a fixed maximum number of trial sets through IMaxSet by returning the stored value.
 */
using System.Reflection.Emit;
using BGC;
using BGC.Parameters;
using UnityEngine;

[IntFieldDisplay("Value", "Max trials", 1, 1, int.MaxValue, "sets")]

public class FixedMaxSet : SimpleValueStore<int> , IMaxSet {
    int IMaxSet.GetMax() {
        return Value;
    }

}
