using System;
using System.Collections.Generic;
using UnityEngine;

namespace Skin
{
    /// <summary>
    /// The object named "SkinProvider" in a task scene: it holds the scene's controller view
    /// elements once per skin. ApplySkin shows the elements of the chosen skin (the first skin when
    /// none matches) and hides the others; GetControllerViewElements then returns them for the panel
    /// to build its controller with.
    /// </summary>
    public class SkinProvider : MonoBehaviour
    {
        [Serializable]
        public class SkinViewElements
        {
            public SkinType skinType;
            public MonoBehaviour controllerViewElements;
        }

        public List<SkinViewElements> skins;

        private SkinViewElements _applied;

        public void ApplySkin(SkinType skinType)
        {
            skins ??= new List<SkinViewElements>();
            _applied = skins.Find(skin => skin.skinType == skinType) ?? (skins.Count > 0 ? skins[0] : null);
            foreach (SkinViewElements skin in skins)
            {
                if (skin.controllerViewElements != null)
                {
                    skin.controllerViewElements.gameObject.SetActive(skin == _applied);
                }
            }
        }

        /// <summary>
        /// The ADHD skin settings a task applies with its skin.
        /// </summary>
        public SkinADHDConfig SkinConfig { get; private set; }

        public void SetSkinConfig(SkinADHDConfig config)
        {
            SkinConfig = config;
        }

        public MonoBehaviour GetControllerViewElements()
        {
            return _applied?.controllerViewElements ?? FindObjectOfType<GeneralTaskControllerViewElements>();
        }
    }
}
