/*
 * Trial type for this task, adding nothing to GeneralTaskTrial.
 */
using TaskPattern;

namespace NewMuriHub
{
    public class MuriHubTaskTrial: GeneralTaskTrial
    {
    }
}
