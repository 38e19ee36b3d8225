namespace RDK
{
    /// <summary>
    /// Where one dot is drawn after a simulation step, in pixels with the aperture centre at the
    /// origin.
    /// </summary>
    public struct DotSnapshot
    {
        public float X;
        public float Y;
    }
}
