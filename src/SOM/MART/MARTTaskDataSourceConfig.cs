namespace SOM.MART
{
    /// <summary>
    /// Where MART's trials come from.
    /// </summary>
    public class MARTTaskDataSourceConfig : SOM.Core.SomTaskDataSourceConfig
    {
    }
}
