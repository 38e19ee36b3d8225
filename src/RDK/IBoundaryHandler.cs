namespace RDK
{
    /// <summary>
    /// Decides what happens to a dot that a move has carried out of the aperture.
    /// </summary>
    public interface IBoundaryHandler
    {
        /// <summary>
        /// Called after every move or respawn of a dot; a dot still inside is left as it is.
        /// </summary>
        void HandleBoundary(ref DotData dot, RdkContext ctx);
    }
}
