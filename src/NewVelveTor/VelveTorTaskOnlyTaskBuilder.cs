/*
 * Assessment variant that runs a VelveTorTaskOnlyTask on the "default" dataset and drops the tros.
 * Both tros methods return null, unlike the new-tutorial builder, which keeps the inherited
 * config.
 */
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorTaskOnlyTaskBuilder : VelveTorAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new VelveTorTaskOnlyTask();
        }

        protected override VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }

    }
}
