/*
 * Shared base for the gabor mode options. It carries left and right counts per shuffled batch, and
 * requires each subclass to turn its own settings into a new mode behavior through BuildBehavior.
 */
#nullable enable
using System;
using BGC.Parameters;
using XRPsysCSF;

namespace Stimuli
{
    /// <summary>
    /// Base abstract class that the gabor mode options derive from.
    /// </summary>
    [IntFieldDisplay("NumLefts", "Number of Lefts (per shuffled batch)", 5, 0, Int32.MaxValue, "")]
    [IntFieldDisplay("NumRights", "Number of Rights (per shuffled batch)", 5, 0, Int32.MaxValue, "")]
    public abstract class GaborModeOptionBase : CommonPropertyGroup, IGaborModeOption
    {
        /// <summary>
        /// NumLefts and NumRights each default to 5 and may be set to 0.
        /// </summary>
        [DisplayInputField("NumLefts")]
        public int NumLefts { get; set; }
        
        [DisplayInputField("NumRights")]
        public int NumRights { get; set; }
        
        public abstract IGaborModeBehavior BuildBehavior();
    }
}
