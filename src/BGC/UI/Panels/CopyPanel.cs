namespace BGC.UI.Panels;

/// <summary>
/// The still copy of the outgoing screen that slides away while the real scene underneath is
/// replaced. Nothing is drawn here, so the snapshot is the panel shown in front of the others; it is
/// hidden again when it loses focus at the end of its slide.
/// </summary>
public class CopyPanel : ModePanel
{
    private void Awake()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the copy in front, at the moment the outgoing screen is still in place.
    /// </summary>
    public void TakeSnapshot()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    public override void FocusAcquired()
    {
    }

    public override void FocusLost()
    {
        gameObject.SetActive(false);
    }
}
