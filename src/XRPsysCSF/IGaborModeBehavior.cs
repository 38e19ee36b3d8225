namespace XRPsysCSF
{
    /// <summary>
    /// How the CSF task shows its Gabor patch in one mode; the task that plays it is not in the
    /// build.
    /// </summary>
    public interface IGaborModeBehavior
    {
    }
}
