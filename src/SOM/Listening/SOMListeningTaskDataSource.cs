using SOM.Core;

namespace SOM.Listening
{
    /// <summary>
    /// Listening's trials from the stage's tracks and trial definitions.
    /// </summary>
    public class SOMListeningTaskDataSource : SomTaskDataSource<SOMListeningTaskDataset, SOMListeningTaskItemConfig>
    {
    }
}
