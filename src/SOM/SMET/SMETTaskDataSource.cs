using SOM.Core;

namespace SOM.SMET
{
    /// <summary>
    /// SMET's trials from the stage's tracks and trial definitions.
    /// </summary>
    public class SMETTaskDataSource : SomTaskDataSource<SMETTaskDataset, SMETTaskItemConfig>
    {
    }
}
