using SOM.Core;

namespace SOM.SMET
{
    /// <summary>
    /// Hands out the SMET trials in order.
    /// </summary>
    public class SMETTaskItemConfigurator : SomTaskItemConfigurator<SMETTaskItemConfig>
    {
    }
}
