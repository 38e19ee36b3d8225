using SOM.Core;

namespace SOM.Listening
{
    /// <summary>
    /// A Listening trial: one button per clip set.
    /// </summary>
    public class SOMListeningTaskItemConfig : SomTaskItemConfig
    {
    }
}
