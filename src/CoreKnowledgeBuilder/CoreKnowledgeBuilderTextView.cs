/*
 * Writes a string into a TextMeshPro text, so quiz views can set text through ISettableTextView.
 */
using TMPro;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    public class CoreKnowledgeBuilderTextView : MonoBehaviour, ISettableTextView
    {
        public TMP_Text text;

        public void SetText(string value)
        {
            text.text = value;
        }
    }
}
