namespace Chegss
{
    /// <summary>
    /// The scored phase, over the "default" dataset, with the response timeout.
    /// </summary>
    public class ChegssAssessmentTaskBuilder : ChegssBaseTaskBuilder
    {
        protected override ChegssDataset UseDataset(ChegssDataSource dataSource) => dataSource.DatasetWithKey("default");
    }
}
