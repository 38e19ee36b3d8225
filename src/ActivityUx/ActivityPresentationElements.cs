using UnityEngine;

namespace ActivityUx
{
    /// <summary>
    /// The scene references of a presentation (its buttons, texts and sub-views), one subclass a
    /// presentation.
    /// </summary>
    public class ActivityPresentationElements : MonoBehaviour
    {
    }
}
