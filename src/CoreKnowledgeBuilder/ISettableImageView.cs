using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// A picture on the quiz screen that the views set; null hides it.
    /// </summary>
    public interface ISettableImageView
    {
        void SetImage(Texture2D texture);
    }
}
