namespace XRPsysCSF
{
    /// <summary>
    /// How the CSF task shows its Gabor patch in one mode.
    /// </summary>
    public interface IGaborModeBehavior
    {
    }
}
