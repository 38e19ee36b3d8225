namespace MatchToSample
{
    /// <summary>
    /// The scored phase, over the "default" dataset, with the response timeout.
    /// </summary>
    public class MatchToSampleAssessmentTaskBuilder : MatchToSampleBaseTaskBuilder
    {
        protected override MatchToSampleDataset UseDataset(MatchToSampleDataSource dataSource) => dataSource.DatasetWithKey("default");
    }
}
