using CoreTP;

namespace VelveTor
{
    /// <summary>
    /// The scored phase on the "default" dataset without instruction screens.
    /// </summary>
    public class VelveTorTaskOnlyTaskBuilder : VelveTorAssessmentTaskBuilder
    {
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
