namespace BGC.MonoUtility.Interpolation;

/// <summary>
/// A change of a target from its state at the start (t = 0) to an end state (t = 1).
/// </summary>
public interface ILerpAction<in T>
{
    void Initialize(T target);

    void CallAction(float t);
}
