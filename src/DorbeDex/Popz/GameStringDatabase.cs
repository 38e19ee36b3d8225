using System;

namespace DorbeDex.Popz
{
    /// <summary>
    /// The Popz game's localized texts; the table is not in this fragment.
    /// </summary>
    public static class GameStringDatabase
    {
        public static string GetValueOf(GameStringKey key) => throw new NotSupportedException("GameStringDatabase is not in this fragment");
    }
}
