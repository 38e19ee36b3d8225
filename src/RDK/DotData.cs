namespace RDK
{
    /// <summary>
    /// One dot of a kinematogram. Positions are in pixels with the aperture centre at the origin.
    /// </summary>
    public struct DotData
    {
        public float X;
        public float Y;
        public float Z;

        /// <summary>
        /// Unit vector of the dot's own direction, used when it is not moving as signal.
        /// </summary>
        public float DirX;
        public float DirY;
        public float DirZ;

        /// <summary>
        /// Updates since the dot was placed; 1 right after a respawn.
        /// </summary>
        public int Age;

        /// <summary>
        /// The interleave group for the interleaved algorithms, or 1 for signal and 0 for noise in
        /// the others.
        /// </summary>
        public int SequenceGroup;
    }
}
