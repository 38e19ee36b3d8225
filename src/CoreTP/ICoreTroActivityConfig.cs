namespace CoreTP
{
    /// <summary>
    /// Marker for the settings of an intro or outro activity, such as whether it waits for the user.
    /// </summary>
    public interface ICoreTroActivityConfig
    {
    }
}
