/*
 * Task view setting; includeProgess is false unless set.
 */
using TaskPattern;
using NewVelveTor;

namespace VelveTor
{
    public class VelveTorTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess = false;
    }
}
