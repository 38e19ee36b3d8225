namespace CoreTP
{
    /// <summary>
    /// Marker for a scene component holding the elements of a CoreTP view.
    /// </summary>
    public interface ICoreViewElements
    {
    }
}
