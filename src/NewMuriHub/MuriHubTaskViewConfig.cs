/*
 * View settings for the task view, holding a single progress flag.
 */
using TaskPattern;

namespace NewMuriHub
{
    public class MuriHubTaskViewConfig: ITaskViewConfig
    {
        public bool includeProgess;
    }
}
