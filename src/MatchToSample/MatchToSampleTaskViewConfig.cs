/*
 * View config for the task view, with the single flag includeProgess.
 */
using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace MatchToSample
{
    public class MatchToSampleTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess;
    }
}
