using TaskPattern;

namespace MuriMulti
{
    /// <summary>
    /// One trial of the old MuriMulti task: the general trial (stimulus, then response).
    /// </summary>
    public class MuriMultiTaskTrial : GeneralTaskTrial
    {
    }
}
