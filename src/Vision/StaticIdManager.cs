namespace Vision
{
    /// <summary>
    /// Numbers the stimuli of a run from 0, so logs can tell them apart.
    /// </summary>
    public static class StaticIdManager
    {
        private static int next;

        public static int NextId() => next++;

        public static void Reset()
        {
            next = 0;
        }
    }
}
