using SOM.Core;

namespace SOM.MART
{
    /// <summary>
    /// MART's trials from the stage's tracks and trial definitions.
    /// </summary>
    public class MARTTaskDataSource : SomTaskDataSource<MARTTaskDataset, MARTTaskItemConfig>
    {
    }
}
