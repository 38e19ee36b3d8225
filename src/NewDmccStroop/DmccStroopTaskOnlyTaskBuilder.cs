/*
 * A variant of the assessment builder that creates DmccStroopTaskOnlyTask on the "default"
 * dataset. It returns null from both Tros factories, where each other builder supplies a
 * MuriTutorialTros.
 */
using CoreTP;
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopTaskOnlyTaskBuilder : DmccStroopAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccStroopTaskOnlyTask();
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }

    }
}
