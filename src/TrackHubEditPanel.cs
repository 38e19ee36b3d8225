/*
 * Shows a panel of track actions over a clicked track card and routes each choice to the
 * Presenter. The actions are editing the session number in a numeric input dialog, choosing the
 * next session element in a dropdown dialog, and starting a dry run. ShowTrackEdit records which
 * track is being edited, and every action reads that key before calling Hide, which clears it.
 * Button labels use localized strings with English fallbacks and are refreshed whenever the
 * platform localization changes, through a handler added in Awake and removed in OnDestroy. Any
 * serialized button left unassigned is skipped rather than wired.
 */
using BGC.UI.Dialogs;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Edit panel that appears over a track card with edit/dry-run actions.
/// </summary>
public class TrackHubEditPanel : MonoBehaviour, TrackHub.ITrackEditDelegate
{
    [Header("Panel")]
    [SerializeField] private GameObject editPanel;
    [SerializeField] private GameObject editButtonsPanel;
    [SerializeField] private TMP_Text editPanelHeader;

    [Header("Action Buttons")]
    [SerializeField] private Button editSessionButton;
    [SerializeField] private Button editElementButton;
    [SerializeField] private Button dryRunButton;
    [SerializeField] private Button editCancelButton;
    [SerializeField] private Button editPanelBackground;

    private PlatformStringInLineLocalizable platformStringInLineLocalizable;
    /// <summary>
    /// Key of the track whose panel is open; it is null while the panel is hidden.
    /// </summary>
    private string editingTrackKey;
    private TMP_Text editSessionButtonText;
    private TMP_Text editElementButtonText;
    private TMP_Text dryRunButtonText;
    private TMP_Text editCancelButtonText;

    /// <summary>
    /// Presenter that performs edit/dry-run operations on tracks.
    /// </summary>
    public TrackHubPresenter Presenter { get; set; }

    private void Awake()
    {
        platformStringInLineLocalizable = new PlatformStringInLineLocalizable();
        // Subscribed here and removed in OnDestroy so that a destroyed panel is not called back.
        PlatformLocalizationSettings.OnLocalizationUpdated += RefreshButtonLabels;

        if (editSessionButton != null)
        {
            // The true argument finds the label even on inactive children, so buttons that are
            // hidden at startup still get localized text.
            editSessionButtonText = editSessionButton.GetComponentInChildren<TMP_Text>(true);
            editSessionButton.onClick.AddListener(OnEditSessionClicked);
        }

        if (editElementButton != null)
        {
            editElementButtonText = editElementButton.GetComponentInChildren<TMP_Text>(true);
            editElementButton.onClick.AddListener(OnEditElementClicked);
        }

        if (dryRunButton != null)
        {
            dryRunButtonText = dryRunButton.GetComponentInChildren<TMP_Text>(true);
            dryRunButton.onClick.AddListener(OnDryRunClicked);
        }

        if (editCancelButton != null)
        {
            editCancelButtonText = editCancelButton.GetComponentInChildren<TMP_Text>(true);
            // Both Cancel and a click on the background only hide the panel.
            editCancelButton.onClick.AddListener(Hide);
        }

        if (editPanelBackground != null)
        {
            editPanelBackground.onClick.AddListener(Hide);
        }

        RefreshButtonLabels();
    }

    private void OnDestroy()
    {
        PlatformLocalizationSettings.OnLocalizationUpdated -= RefreshButtonLabels;
    }

    /// <summary>
    /// Shows the edit panel for the given track and positions it over the card.
    /// </summary>
    public void ShowTrackEdit(string trackKey, GameObject card)
    {
        // Without a panel object nothing is shown and the stored track key stays unchanged.
        if (editPanel == null)
            return;

        editingTrackKey = trackKey;

        if (editPanelHeader != null && Presenter != null)
        {
            editPanelHeader.text = Presenter.GetTrackDisplayName(trackKey);
        }

        editPanel.SetActive(true);
        PositionButtonsOverCard(card);
    }

    /// <summary>
    /// Hides the edit panel and clears the active track.
    /// </summary>
    public void Hide()
    {
        if (editPanel != null)
        {
            editPanel.SetActive(false);
        }

        editingTrackKey = null;
    }

    private void PositionButtonsOverCard(GameObject card)
    {
        if (editButtonsPanel == null || card == null)
            return;

        RectTransform cardRect = card.GetComponent<RectTransform>();
        RectTransform buttonsRect = editButtonsPanel.GetComponent<RectTransform>();
        if (cardRect == null || buttonsRect == null)
            return;

        RectTransform parentRect = buttonsRect.parent as RectTransform;
        if (parentRect == null)
            return;

        // Takes the center of the card's rect in world space, converts it to a screen point, and
        // then converts that into the local space of the buttons' parent. The null cameras treat
        // the canvas as a screen-space overlay. The buttons then sit centered on the card wherever
        // it is in the layout.
        Vector3 cardWorldCenter = cardRect.TransformPoint(cardRect.rect.center);
        Vector2 localCenter;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            parentRect,
            RectTransformUtility.WorldToScreenPoint(null, cardWorldCenter),
            null,
            out localCenter);

        buttonsRect.localPosition = new Vector3(localCenter.x, localCenter.y, 0.0f);
    }

    private void OnEditSessionClicked()
    {
        if (Presenter == null)
            return;

        // Copied before Hide, which sets editingTrackKey to null.
        string trackKey = editingTrackKey;
        Hide();
        PromptEditSession(trackKey);
    }

    private void PromptEditSession(string trackKey)
    {
        // Session numbers are zero-based, so 5 sessions gives the range 0–4 shown in the prompt.
        int totalSessions = Presenter.GetTotalSessions(trackKey);

        ModalDialog.ShowInputModal(
            ModalDialog.Mode.OkCancel,
            Localized("edit-session-number", "Edit Session"),
            string.Format(Localized("enter-new-session-number-range-format", "Enter new session number (0–{0})."), totalSessions - 1),
            (response, input) => OnEditSessionSubmitted(response, input, trackKey, totalSessions),
            null,
            InputField.ContentType.IntegerNumber);
    }

    private void OnEditSessionSubmitted(ModalDialog.Response response, string newSessionInput, string trackKey, int totalSessions)
    {
        if (response != ModalDialog.Response.Ok)
            return;

        // A value that is not a number, or one the presenter rejects, reopens the prompt with the
        // valid range through this same callback. The user is asked again until a number is
        // accepted or the dialog is cancelled.
        if (!int.TryParse(newSessionInput, out int newSessionNumber)
            || !Presenter.TryEditSession(trackKey, newSessionNumber, out string errorMessage))
        {
            ModalDialog.ShowInputModal(
                ModalDialog.Mode.OkCancel,
                Localized("invalid-session-number-header", "Invalid Session Number"),
                string.Format(Localized("invalid-session-number-format", "Please enter a number between 0 and {0}."), totalSessions - 1),
                (r, i) => OnEditSessionSubmitted(r, i, trackKey, totalSessions),
                null,
                InputField.ContentType.IntegerNumber);
            return;
        }

        // The presenter is refreshed only after a successful edit.
        Presenter.Refresh();
    }

    private void OnEditElementClicked()
    {
        if (Presenter == null)
            return;

        string trackKey = editingTrackKey;
        Hide();

        (IReadOnlyList<string> elementTitles, int currentIndex) = Presenter.PrepareElementEdit(trackKey);
        // No titles means there is nothing to choose, so no dialog opens.
        if (elementTitles.Count == 0)
            return;

        // A current index at or past the end of the list, such as 7 with 5 titles, shows Unknown
        // instead of reading past the end.
        string currentElementText = currentIndex < elementTitles.Count ? elementTitles[currentIndex] : Localized("unknown", "Unknown");

        ModalDialog.ShowDropdownModal(
            Localized("edit-session-element-header", "Edit Session Element"),
            string.Format(Localized("edit-session-element-track-body-format", "Choose the element the user will run next. Current element is <b>{0}</b>."), currentElementText),
            new List<string>(elementTitles),
            (modalResponse, selectionIndex) =>
            {
                if (modalResponse != ModalDialog.Response.Ok)
                    return;

                // A rejected selection closes the dialog with no refresh and no message.
                if (Presenter.TryEditElement(trackKey, selectionIndex, out string errorMessage))
                {
                    Presenter.Refresh();
                }
            },
            null,
            InputField.ContentType.IntegerNumber,
            currentIndex);
    }

    private void OnDryRunClicked()
    {
        if (Presenter == null)
            return;

        string trackKey = editingTrackKey;
        Hide();
        Presenter.DryRun(trackKey);
    }

    private void RefreshButtonLabels()
    {
        if (editSessionButtonText != null)
        {
            editSessionButtonText.text = Localized("edit-session-number", "Edit Session");
        }

        if (editElementButtonText != null)
        {
            editElementButtonText.text = Localized("edit-session-element", "Edit Element");
        }

        if (dryRunButtonText != null)
        {
            dryRunButtonText.text = Localized("dry-run", "Dry Run");
        }

        if (editCancelButtonText != null)
        {
            editCancelButtonText.text = Localized("cancel", "Cancel");
        }
    }

    /// <summary>
    /// Returns the localized text for the key when the lookup finds one, and the given English
    /// fallback otherwise.
    /// </summary>
    private string Localized(string key, string fallback)
    {
        return platformStringInLineLocalizable.TryGetLocalizedText(out string localized, key)
            ? localized
            : fallback;
    }
}
