namespace SOM.MART
{
    /// <summary>
    /// The MART dataset the item configurator hands out trials from.
    /// </summary>
    public class MARTTaskItemConfiguratorConfig : SOM.Core.SomTaskItemConfiguratorConfig
    {
    }
}
