/*
 * Works like the practice builder, including the algorithm config sized to the trial count, but
 * uses the "remedial" dataset, DmccStroopRemedialTask and a "remedial" tutorial key. The data
 * source builds the remedial dataset from the same practice index list as the practice dataset.
 */
namespace NewDmccStroop
{
    using TaskPattern;
    using CoreTP;

    public class DmccStroopRemedialTaskBuilder : DmccStroopPracticeTaskBuilder
    {

        protected override GeneralTask UseTask()
        {
            return new DmccStroopRemedialTask();
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new NewMuri.MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new NewMuri.MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[] { "remedial" }
            };
        }
    }
}
