/*
 * An empty trial config; the task creates a new one for each trial.
 */
using TaskPattern;

namespace SOM.SMET
{
    public class SMETTaskTrialConfig : ITaskTrialConfig
    {
    }
}
