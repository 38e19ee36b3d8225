using System.Collections.Generic;

namespace NewDmccStroop
{
    /// <summary>
    /// A loader of the Stroop trial file: the trials it read, in file order.
    /// </summary>
    public interface IDmccStroopDatasetConfigLoader
    {
        List<DmccStroopDatasetItem> Items { get; }
    }
}
