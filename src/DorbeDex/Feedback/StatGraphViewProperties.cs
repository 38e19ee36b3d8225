/*
 * Empty properties type for the graph view.
 */
using ActivityUx;

namespace DorbeDex.Feedback
{
    public class StatGraphViewProperties : IActivityPresentationProperties
    {
        
    }
}
