using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// The trial's answers for the response view.
    /// </summary>
    public class MuriMultiResponseViewConfig : ITaskViewConfig
    {
        public MuriMultiItemConfig itemConfig;
    }
}
