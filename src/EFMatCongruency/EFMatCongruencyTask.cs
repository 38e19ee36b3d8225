using NewMuri.Core;
using TaskPattern;

namespace EFMatCongruency
{
    /// <summary>
    /// Base of the EFMat congruency-style tasks (fluency, rule switch): a Core task whose trials
    /// get a fresh trial config from NextTrialConfig when the task configures the next trial.
    /// </summary>
    public class EFMatCongruencyTask : CoreTask
    {
        /// <summary>
        /// The config of the next trial; the base has none.
        /// </summary>
        protected virtual ITaskTrialConfig NextTrialConfig()
        {
            return null;
        }
    }
}
