using System.Collections.Generic;
using UnityEngine;

namespace EFMatFluency
{
    /// <summary>
    /// Place this script under each of the ScriptableObjects assets. It will construct a list of images/sprites from the database that uses this set.
    /// </summary>
    [CreateAssetMenu(fileName = "EFMatFluency", menuName = "Assessment Assets/EFMat/EFMat Number Line Stimulus Set", order = 1)]
    public class EFMatFluencyStimulusSet : ScriptableObject
    {
        /// <summary>
        /// The key for the images from the database.
        /// </summary>
        public string key;

        /// <summary>
        /// The list of sprites downloaded/loaded from the database.
        /// </summary>
        public List<Sprite> sprites;

        /// <summary>
        /// Returns null rather than throwing when the list is unassigned or the index is outside
        /// 0..Count-1, so callers must null-check. Each call wraps the sprite in a new item object.
        /// </summary>
        public IEFMatFluencyStimulusSetItem GetSprite(int index)
        {
            if (sprites == null)
            {
                return null;
            }

            if (index >= sprites.Count || index < 0)
            {
                return null;
            }

            return new EFMatFluencyStimulusSetItemSprite { sprite = sprites[index] };
        }
    }

    /// <summary>
    /// Item variant that carries a scene object instead of a sprite; GetSprite never produces it.
    /// </summary>
    public class EFMatFluencyStimulusSetItemGameObject : IEFMatFluencyStimulusSetItem
    {
        public GameObject gameObject;
    }

    public class EFMatFluencyStimulusSetItemSprite : IEFMatFluencyStimulusSetItem
    {
        public Sprite sprite;
    }
}
