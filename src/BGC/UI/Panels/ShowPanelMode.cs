namespace BGC.UI.Panels;

/// <summary>
/// How the menu brings in a new screen. Slide, FadeIn and Inferior slide it in from the positive
/// side; Superior and FadeOut from the negative side, as when going back; ShowInstantly places it
/// at once. The menu slides the remaining modes in from the positive side.
/// </summary>
public enum ShowPanelMode
{
    Slide,
    Inferior,
    Superior,
    ShowInstantly,
    FadeIn,
    FadeOut,
    DYNAMIC,
    DYNAMIC_NO_AUTO_TRANSITION_OUT,
    Queue,
    Add,
    REPLACEALL_FORWARD
}
