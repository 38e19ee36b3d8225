namespace BGC.Parameters.Algorithms;

/// <summary>
/// Which of a trial's responses was given.
/// </summary>
public enum ResponseIndex
{
    First
}
