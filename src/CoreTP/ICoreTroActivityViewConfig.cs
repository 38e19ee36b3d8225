namespace CoreTP
{
    /// <summary>
    /// Marker for the settings of an intro or outro activity view.
    /// </summary>
    public interface ICoreTroActivityViewConfig
    {
    }
}
