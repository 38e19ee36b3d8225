using System;

namespace BGC.Mathematics;

/// <summary>
/// The app's shared source of random numbers.
/// </summary>
public static class CustomRandom
{
    /// <summary>
    /// A non-negative integer below int.MaxValue.
    /// </summary>
    public static int Next() => Random.Shared.Next();

    /// <summary>
    /// A double in [0, 1).
    /// </summary>
    public static double NextDouble() => Random.Shared.NextDouble();

    /// <summary>
    /// Turns two uniform draws in (0, 1] into one standard normal sample (Box-Muller).
    /// </summary>
    public static double NormalDistribution(double uniform1, double uniform2)
        => Math.Sqrt(-2.0 * Math.Log(uniform1)) * Math.Cos(2.0 * Math.PI * uniform2);
}
