using Stimuli;
using UnityEngine;

namespace Skin
{
    /// <summary>
    /// The scene object (named "SkinProvider") that dresses a task scene in a skin. Bootstrappers
    /// and panels apply the stage's skin, then take the task's view elements from it. The skins'
    /// art is not part of this build, so applying one keeps the choice (and the ADHD placement)
    /// and hands back the scene's own view elements.
    /// </summary>
    public class SkinProvider : MonoBehaviour
    {
        public SkinType CurrentSkin { get; private set; }

        public SkinADHDConfig SkinConfig { get; private set; }

        public void SetSkinConfig(SkinADHDConfig config)
        {
            SkinConfig = config;
        }

        public void ApplySkin(SkinType skinType)
        {
            CurrentSkin = skinType;
        }

        /// <summary>
        /// The view elements of the task in the loaded scenes, or null when there are none.
        /// </summary>
        public GeneralTaskControllerViewElements GetControllerViewElements()
        {
            return FindObjectOfType<GeneralTaskControllerViewElements>();
        }
    }
}
