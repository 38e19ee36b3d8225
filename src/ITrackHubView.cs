using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// The track hub's UI as TrackHubPresenter drives it: the cards and the prompts. Each prompt's
/// task completes when the user answers it.
/// </summary>
public interface ITrackHubView
{
    /// <summary>
    /// Shows one card per track, replacing the cards shown before.
    /// </summary>
    void RenderCards(IReadOnlyList<TrackCardData> cards);

    /// <summary>
    /// Asks whether to resume the partly done session; true to resume.
    /// </summary>
    Task<bool> ShowResumeSessionPrompt(int sessionDisplayNumber);

    /// <summary>
    /// Asks for a lockout password; null when the user cancels.
    /// </summary>
    Task<string> ShowPasswordPrompt(bool isTimeLocked, string timeLockedMessage, bool isRetryAfterWrong);

    /// <summary>
    /// Tells the user the session is locked until a time, with no password to bypass it.
    /// </summary>
    Task ShowTimeLockedMessage(string message);

    /// <summary>
    /// Tells the user every track is completed.
    /// </summary>
    Task ShowStudyFinishedMessage();

    /// <summary>
    /// The header and text of the instruction that stands for a dry-run session.
    /// </summary>
    (string header, string text) GetDryRunLabels(int sessionDisplayNumber);
}
