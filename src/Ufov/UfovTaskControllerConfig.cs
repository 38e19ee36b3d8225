/*
 * Holds the view elements and task config given to the UFOV controller.
 */
using TaskPattern;

namespace Ufov
{
    public class UfovTaskControllerConfig : ITaskControllerConfig
    {
        public UfovTaskControllerViewElements viewElements;
        public UfovTaskConfig taskConfig;
    }
}
