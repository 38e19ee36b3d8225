using UnityEngine;

namespace BGC.UI.Dialogs;

/// <summary>
/// The app's modal list dialog, offering a list of choices over the screen. It stays hidden until
/// a list is shown.
/// </summary>
public class ModalListDialog : MonoBehaviour
{
    /// <summary>
    /// Called by the menu once, before any screen loads: hides the dialog.
    /// </summary>
    public void Initialize()
    {
        gameObject.SetActive(false);
    }
}
