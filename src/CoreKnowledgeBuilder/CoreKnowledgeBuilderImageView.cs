/*
 * Shows a question's picture in a RawImage and hides the image object when the question has none.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreKnowledgeBuilder
{
    public class CoreKnowledgeBuilderImageView : MonoBehaviour, ISettableImageView
    {
        public RawImage image;

        public void SetImage(Texture2D texture)
        {
            image.texture = texture;
            image.gameObject.SetActive(texture != null);
        }
    }
}
