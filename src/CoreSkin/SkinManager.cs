using Stimuli;
using System;

namespace CoreSkin
{
    /// <summary>
    /// The skin a configure-skin stage chose for a battery context, kept in that context as
    /// "skinManager" for the task scenes that run in it.
    /// </summary>
    public class SkinManager
    {
        public ConfigureSkinStageInfo Settings { get; }

        public SkinManager(ConfigureSkinStageInfo settings, Guid contextId)
        {
            Settings = settings;
            GlobalServiceProvider.AddResourceToContext(contextId, "skinManager", this);
        }
    }
}
