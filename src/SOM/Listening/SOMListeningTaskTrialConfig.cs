/*
 * Empty trial config; the task creates a new instance for every trial.
 */
using TaskPattern;
using SOM.Core;

namespace SOM.Listening
{
    public class SOMListeningTaskTrialConfig : TaskPattern.ITaskTrialConfig  
    {
        
    }
}
