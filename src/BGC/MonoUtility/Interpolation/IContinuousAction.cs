namespace BGC.MonoUtility.Interpolation;

/// <summary>
/// A change of a target that goes on as time passes, given the seconds since it began.
/// </summary>
public interface IContinuousAction<in T>
{
    void Initialize(T target);

    void CallAction(float time);
}
