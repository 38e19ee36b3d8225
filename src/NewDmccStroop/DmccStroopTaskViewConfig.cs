/*
 * View config for the Stroop task, carrying a single includeProgess flag.
 */
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess;
    }
}
