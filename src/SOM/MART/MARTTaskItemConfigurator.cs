using SOM.Core;

namespace SOM.MART
{
    /// <summary>
    /// Hands out the MART trials in order.
    /// </summary>
    public class MARTTaskItemConfigurator : SomTaskItemConfigurator<MARTTaskItemConfig>
    {
    }
}
