/*
 * Serves as the Unity panel for the track hub and the presenter's view. It creates a
 * TrackHubPresenter with itself as the view and shares that presenter with the edit panel. Each
 * time the panel gains focus, it asks the presenter to refresh. The prompt methods wrap
 * ModalDialog callbacks in TaskCompletionSource objects, so the presenter can await a user's
 * answer. Every visible string is looked up through the platform localizer, with an English
 * fallback.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using System.Threading.Tasks;
using BGC.Utility;
using BGC.Users;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using BGC.Study;
using TrackHub;
using UnityEngine.SceneManagement;

public class TrackHubSceneController : ModePanel, ITrackHubController, ITrackHubView
{
    [Header("UI Elements")]
    [SerializeField] private TracksPresentation tracksPresentation;
    [SerializeField] private Button backButton;
    [SerializeField] private TMP_Text headerText;

    [Header("Edit Panel")]
    [SerializeField] private TrackHubEditPanel editPanel;

    private readonly List<GameObject> instantiatedCards = new List<GameObject>();
    private PlatformStringInLineLocalizable platformStringInLineLocalizable;
    private TrackHubPresenter presenter;

    private void Awake()
    {
        // The localizer is used only for key lookups in Localized.
        platformStringInLineLocalizable = new PlatformStringInLineLocalizable("", "", true);
        // The handler is removed again in OnDestroy, so a destroyed panel is not called back.
        PlatformLocalizationSettings.OnLocalizationUpdated += UpdateLocalizedElements;
        presenter = new TrackHubPresenter(this);
        // The edit panel and the cards share this single presenter.
        if (editPanel != null) editPanel.Presenter = presenter;
        if (backButton != null) backButton.onClick.AddListener(OnBackPressed);
    }

    private void OnDestroy()
    {
        PlatformLocalizationSettings.OnLocalizationUpdated -= UpdateLocalizedElements;
    }

    public override void FocusAcquired()
    {
        presenter.Refresh();
    }

    public override void FocusLost()
    {
        // No cleanup needed when losing focus
    }

    public void Refresh()
    {
        presenter.Refresh();
    }

    // ---------------------------------------------------------------
    //  ITrackHubView implementation
    // ---------------------------------------------------------------

    public void RenderCards(IReadOnlyList<TrackCardData> cards)
    {
        tracksPresentation.Present(cards, presenter, editPanel);

        // The edit panel is hidden on every re-render, so it never stays open over card data that
        // has changed.
        if (editPanel != null) editPanel.Hide();

        if (headerText != null)
            headerText.text = string.Format(Localized("select-a-track-format", "Select a Track — {0}"), PlayerData.UserName);
    }

    public Task<bool> ShowResumeSessionPrompt(int sessionDisplayNumber)
    {
        // The task completes when the dialog callback fires. TrySetResult ignores any later
        // callback.
        var tcs = new TaskCompletionSource<bool>();
        ModalDialog.ShowSimpleModal(
            ModalDialog.Mode.YESNO,
            Localized("resume-session-header", "Resume Session"),
            string.Format(Localized("resume-session-body-format", "Session {0} was partially-completed.\n\nWould you like to resume now?"), sessionDisplayNumber),
            response => tcs.TrySetResult(response == ModalDialog.Response.YES));
        return tcs.Task;
    }

    public Task<string> ShowPasswordPrompt(bool isTimeLocked, string timeLockedMessage, bool isRetryAfterWrong)
    {
        var tcs = new TaskCompletionSource<string>();
        string title, body;
        // The retry wording takes priority, so after a wrong password the time-lock message is no
        // longer shown.
        if (isRetryAfterWrong)
        {
            title = Localized("wrong-password-header", "Wrong Password");
            body = Localized("enter-password-begin-session", "Please enter the password to begin the session.");
        }
        else if (isTimeLocked)
        {
            title = Localized("session-locked-header", "Session Locked");
            body = timeLockedMessage + "\n\n" + Localized("enter-password-to-bypass", "Enter password to bypass:");
        }
        else
        {
            title = Localized("start-session-header", "Start Session");
            body = Localized("enter-password-begin-session", "Please enter the password to begin the session.");
        }
        ModalDialog.ShowInputModal(
            ModalDialog.Mode.PASSWORD,
            title,
            body,
            (response, password) => tcs.TrySetResult(response == ModalDialog.Response.OK? password : null),
            null,
            InputField.ContentType.Password);
        return tcs.Task;
    }

    public Task ShowTimeLockedMessage(string message)
    {
        // The alert task completes on any response; the presenter awaits it before re-rendering.
        var tcs = new TaskCompletionSource<bool>();
        ModalDialog.ShowSimpleModal(
            ModalDialog.Mode.ALERT,
            Localized("session-locked-header", "Session Locked"),
            message,
            _ => tcs.TrySetResult(true));
        return tcs.Task;
    }

    public Task ShowStudyFinishedMessage()
    {
        var tcs = new TaskCompletionSource<bool>();
        // The presenter's Refresh calls this without awaiting, so the dialog stays open while the
        // code continues.
        ModalDialog.ShowSimpleModal(
            ModalDialog.Mode.ALERT,
            Localized("study-finished-header", "Study Finished"),
            Localized("all-tracks-completed-body", "You have completed all tracks in this study."),
            _ => tcs.TrySetResult(true));
        return tcs.Task;
    }

    public (string header, string text) GetDryRunLabels(int sessionDisplayNumber)
    {
        string header = Localized("dry-run", "Dry Run");
        string text = string.Format(Localized("session-skipped-format", "Session {0} is skipped."), sessionDisplayNumber);
        return (header, text);
    }

    /// <summary>
    /// Only the header is relocalized; card texts change on the next render.
    /// </summary>
    private void UpdateLocalizedElements()
    {
        if (headerText != null)
        {
            headerText.text = string.Format(Localized("select-a-track-format", "Select a Track — {0}"), PlayerData.UserName);
        }
    }

    private string Localized(string key, string fallback)
    {
        // If the key has no localized text, the English fallback is returned.
        return platformStringInLineLocalizable.TryGetLocalizedText(out string text, key) ? text : fallback;
    }

#pragma warning disable 0618

    private string FormatStatusText(TrackCardData data)
    {
        return data.Status switch
        {
            TrackCardStatus.Available => Localized("available", "Available"),
            TrackCardStatus.Locked => string.Format(Localized("locked-until-format", "Locked until {0:g}"), data.LockoutExpiration ?? System.DateTime.MinValue),
            TrackCardStatus.Completed => Localized("completed-check", "Completed ✓"),
            _ => ""
        };
    }

    private void OnBackPressed()
    {
        MenuManager menuManager = FindObjectOfType<MenuManager>();
        if (menuManager != null)
        {
            // After switching to the settings window, the callback gets the loaded settings scene
            // and opens its user-selection tab.
            menuManager.SetWindowState(MenuManager.WindowState.Settings, ShowPanelMode.REPLACEALL_FORWARD, null, null, null, scene => scene.GetMonoBehaviour<SettingsInnerPanel>().NavigateToUserSelectTab());
        }
    }
}
