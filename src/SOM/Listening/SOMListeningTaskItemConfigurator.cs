using SOM.Core;

namespace SOM.Listening
{
    /// <summary>
    /// Hands out the Listening trials in order.
    /// </summary>
    public class SOMListeningTaskItemConfigurator : SomTaskItemConfigurator<SOMListeningTaskItemConfig>
    {
    }
}
