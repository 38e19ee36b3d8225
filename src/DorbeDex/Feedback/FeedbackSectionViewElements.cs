/*
 * References to the container's background, content area, label text and label holder.
 */
using ActivityUx;
using UnityEngine;

namespace DorbeDex.Feedback
{
    public class FeedbackSectionViewElements : ActivityPresentationElements
    {
        public Transform background;
        public Transform content;
        public TMPro.TMP_Text label;
        public Transform labelContainer;
    }
}
