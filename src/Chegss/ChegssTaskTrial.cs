/*
 * Trial type for this task, adding nothing to GeneralTaskTrial.
 */
using TaskPattern;

namespace Chegss
{
    public class ChegssTaskTrial : GeneralTaskTrial
    {
    }
}
