/*
 * Builds the track-selection hub and runs the flow from choosing a track to starting, resuming or
 * unlocking its next session, always working through the static ProtocolManager state and saving
 * through PlayerData. Refresh turns every track into card data for the view. OnTrackSelected makes
 * a track active and branches on its sequence status into launching, the lockout/password loop, or
 * a re-render. The edit-panel methods also make the track active before changing its session or
 * element. Many paths end by calling Refresh again, so the cards always reflect the latest
 * ProtocolManager state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using LightJson;
using BGC.Study;
using BGC.Users;
using BGC.Utility;

/// <summary>
/// Drives the per-track flow:
/// Refresh → Selected → Start/Resume/Lockout.
/// All UI is delegated to <see cref="ITrackHubView"/>.
/// </summary>
public sealed class TrackHubPresenter : TrackHub.ITrackSelectedDelegate
{
    private readonly ITrackHubView view;

    public TrackHubPresenter(ITrackHubView view)
    {
        this.view = view ?? throw new ArgumentNullException(nameof(view));
    }

    // ---------------------------------------------------------------
    //  Refresh
    // ---------------------------------------------------------------

    public void Refresh()
    {
        if (!ProtocolManager.SessionInProgress)
            ProtocolManager.ClearActiveTrack();

        // Cards are built in the enumeration order of ProtocolManager.Tracks, and ProtocolIndex
        // records that position.
        var data = new List<TrackCardData>();
        bool anyAvailable = false;
        int i = 0;

        foreach (var kvp in ProtocolManager.Tracks)
        {
            ProtocolTrack track = kvp.Value;
            TrackCardStatus status = DetermineTrackStatus(track);
            // Locked tracks count as not finished too, so a study with only locked and completed
            // tracks does not get the finished message.
            if (status != TrackCardStatus.Completed) anyAvailable = true;

            data.Add(new TrackCardData
            {
                TrackKey = kvp.Key,
                ProtocolIndex = i++,
                ProtocolName = track.CurrentProtocol?.name ?? kvp.Key,
                SessionsCompleted = track.SessionNumber,
                TotalSessions = track.CurrentProtocol?.SessionCount ?? 0,
                Status = status,
                LockoutExpiration = status == TrackCardStatus.Locked ? track.LockoutExpiration : (DateTime?)null,
                // Only available tracks should be editable.
                CanEdit = !PlayerData.GlobalData.IsLocked && status == TrackCardStatus.Available
            });
        }

        // The cards are rendered before the finished check, so the final state is visible behind
        // that message.
        view.RenderCards(data);

        // The study is done only when every track is Completed.
        if (anyAvailable) return;
        view.ShowStudyFinishedMessage();
    }

    // ---------------------------------------------------------------
    //  Track selection / start-resume / lockout-password flow
    // ---------------------------------------------------------------

    public async Task OnTrackSelected(string trackKey)
    {
        ProtocolManager.SetActiveTrack(trackKey);

        // The track must be active before this call, because the status is read from
        // ProtocolManager's active-track state.
        ProtocolStatus status = ProtocolManager.CheckSequenceStatus();
        switch (status)
        {
            case ProtocolStatus.Continue:
                await LaunchActiveTrack();
                break;
            case ProtocolStatus.Lockout:
                await HandleLockout();
                break;
            case ProtocolStatus.Complete:
            case ProtocolStatus.NoSessions:
                // Complete and NoSessions have nothing to launch, so the cards are simply
                // re-rendered to show the new status.
                Refresh();
                break;
            default:
                Debug.LogError($"Unexpected ProtocolStatus after track selection: {status}");
                break;
        }
    }

    // ---------------------------------------------------------------
    //  Queries for the edit panel
    // ---------------------------------------------------------------

    public string GetTrackDisplayName(string trackKey)
    {
        // An unknown key or a track with no protocol falls back to the key itself as the display
        // name.
        return ProtocolManager.Tracks.TryGetValue(trackKey, out var t)
            ? (t.CurrentProtocol?.name ?? trackKey)
            : trackKey;
    }

    public int GetTotalSessions(string trackKey)
    {
        return ProtocolManager.Tracks.TryGetValue(trackKey, out var t)
            ? (t.CurrentProtocol?.SessionCount ?? 0)
            : 0;
    }

    // ---------------------------------------------------------------
    //  Edit panel actions
    // ---------------------------------------------------------------

    public bool TryEditSession(string trackKey, int newSession, out string error)
    {
        int total = GetTotalSessions(trackKey);
        // Valid sessions are 0 to total-1; for example, with 5 sessions 0–4 are accepted and 5 is
        // rejected. With 0 sessions every value fails, and the message reads "between 0 and -1".
        if (newSession < 0 || newSession >= total)
        {
            error = $"Session must be between 0 and {total - 1}.";
            return false;
        }

        // The track is made active first so that SetSession and Save apply to it. Passing element
        // 0 restarts the chosen session from its first element.
        ProtocolManager.SetActiveTrack(trackKey);
        ProtocolManager.SetSession(newSession, 0);
        PlayerData.Save();
        error = null;
        return true;
    }

    public (IReadOnlyList<string> elementNames, int currentElementIndex) PrepareElementEdit(string trackKey)
    {
        ProtocolManager.SetActiveTrack(trackKey);

        if (!ProtocolManager.Tracks.TryGetValue(trackKey, out var track))
            return (Array.Empty<string>(), 0);

        // Re-applying the track's current session and element loads
        // ProtocolManager.currentSession, which the element-name list is read from.
        ProtocolManager.SetSession(track.SessionNumber, track.ElementNumber);
        if (ProtocolManager.currentSession == null)
        {
            Debug.LogError($"PrepareElementEdit: No current session for track {trackKey}");
            return (Array.Empty<string>(), 0);
        }

        // The names are copied into a list here, while currentSession still refers to this track's
        // session, because GetSessionElementNames is evaluated lazily.
        return (GetSessionElementNames().ToList(), track.ElementNumber);
    }

    public bool TryEditElement(string trackKey, int elementIndex, out string error)
    {
        ProtocolManager.SetActiveTrack(trackKey);
        if (!ProtocolManager.Tracks.TryGetValue(trackKey, out var track))
        {
            error = $"Track {trackKey} not found.";
            return false;
        }

        ProtocolManager.SetSession(track.SessionNumber, track.ElementNumber);
        // If no session loads, maxIndex is 0 and every index is rejected. With 3 elements, indices
        // 0–2 are valid.
        int maxIndex = ProtocolManager.currentSession?.sessionElements.Count ?? 0;
        if (elementIndex < 0 || elementIndex >= maxIndex)
        {
            error = $"Element index must be between 0 and {maxIndex - 1}.";
            Debug.LogError($"TryEditElement: Invalid element index {elementIndex}");
            return false;
        }

        ProtocolManager.ElementNumber = elementIndex;
        PlayerData.Save();
        error = null;
        return true;
    }

    // ---------------------------------------------------------------

    /// <summary>
    /// Dry Run: replaces the selected session's elements with a single instruction
    /// saying the session is skipped, keeping the session's own end element so the
    /// session still ends properly, then runs the track as usual.
    /// </summary>
    public async Task DryRun(string trackKey)
    {
        ProtocolManager.SetActiveTrack(trackKey);
        // The returned status is ignored; the call is made for its effect on ProtocolManager state
        // before currentProtocol is read.
        ProtocolManager.CheckSequenceStatus();

        if (ProtocolManager.currentProtocol == null)
        {
            Debug.LogError($"DryRun: No protocol loaded for track {trackKey}");
            return;
        }

        // Find the session this track is pointed at, the same way CheckSequenceStatus does.
        Session session = null;
        // The scan starts at the current sequence position and takes the first Session entry,
        // passing over any lockout or other entries before it.
        for (int i = ProtocolManager.SequenceIndex; i < ProtocolManager.currentProtocol.sequences.Count; i++)
        {
            SequenceElement seq = ProtocolManager.currentProtocol.sequences[i];
            if (seq.type == SequenceType.Session)
            {
                session = seq.Session;
                break;
            }
        }

        if (session == null)
        {
            Debug.LogError($"DryRun: No active session found for track {trackKey}");
            return;
        }

        // Session numbers are zero-based internally, so SessionNumber 2 is shown as "Session 3".
        int displayNumber = ProtocolManager.SessionNumber + 1;

        // Keep the session's own end element so the session still ends correctly.
        SessionElementID? endElement = null;
        // The scan runs from the back, so if there are several end elements the last one is kept.
        for (int i = session.sessionElements.Count - 1; i >= 0; i--)
        {
            SessionElement element = session.sessionElements[i].Element;
            if (element is Study.EndSessionElement || element is Study.ScriptedEndSessionElement)
            {
                endElement = session.sessionElements[i];
                break;
            }
        }

        var (header, text) = view.GetDryRunLabels(displayNumber);
        var instruction = new DryRunInstructionElement(text, header);

        // The session object itself is altered, not a copy, so anything holding this session sees
        // only the instruction plus the end element, if one was found.
        session.sessionElements = new List<SessionElementID> { new SessionElementID(instruction.id) };
        if (endElement.HasValue)
            session.sessionElements.Add(endElement.Value);

        ProtocolManager.ElementNumber = 0;
        // Clearing SessionInProgress makes LaunchActiveTrack take the fresh-start branch rather
        // than offering to resume.
        ProtocolManager.SessionInProgress = false;
        ProtocolManager.WasForceCloseInterrupted = false;
        // The next-element index is reset only when the loaded session is the one just rewritten.
        if (ReferenceEquals(ProtocolManager.currentSession, session))
            ProtocolManager.nextSessionElementIndex = 0;

        // Going through normal selection means an active lockout still leads to the password flow
        // before the dry run plays.
        await OnTrackSelected(trackKey);
    }

    // ---------------------------------------------------------------
    //  Private helpers
    // ---------------------------------------------------------------

    private async Task LaunchActiveTrack()
    {
        // Set BatterySerialization to use user-specific folder
        string userName = PlayerData.UserName;

        // Only use the per-user folder when the user has saved battery values;
        // otherwise the global values are used.
        string userPath = Study.BGCScience.HasUserBatteries ? userName : null;

        Debug.Log($"LaunchActiveTrack: Setting BatterySerialization user to: {userPath ?? "null (global)"}");
        // The battery folder is chosen before any session element runs, so battery settings come
        // from the right place.
        Serialization.BatterySerialization.SetUser(userPath);

        // A resume offer appears only for a session already in progress with a non-negative
        // next-element index. Declining does nothing further, and the hub stays as it is.
        if (ProtocolManager.SessionInProgress && ProtocolManager.nextSessionElementIndex >= 0)
        {
            bool resume = await view.ShowResumeSessionPrompt(ProtocolManager.SessionNumber + 1);
            if (resume)
            {
                await StartSession(resuming: true);
                // Saving happens after the resumed session's start returns; the fresh-start branch
                // does not save here.
                PlayerData.Save();
            }
        }
        else
        {
            await StartSession(resuming: false);
        }
    }

    private async Task StartSession(bool resuming)
    {
        ProtocolStatus status = await ProtocolManager.ExecuteNextElement(resuming);
        switch (status)
        {
            // Complete is not an expected result when a session is just starting, so it is only
            // logged.
            case ProtocolStatus.Complete:
                Debug.LogError("Received session finished message on start");
                break;
            case ProtocolStatus.NoSessions:
                Refresh();
                break;
            case ProtocolStatus.Lockout:
                Refresh();
                break;
            case ProtocolStatus.Continue:
                break;
            default:
                Debug.LogError($"Unexpected ProtocolStatus: {status}");
                break;
        }
    }

    private async Task HandleLockout()
    {
        var passwordData = AnalyzeLockout();

        // With no password to enter, a time lock just shows its message and returns to the cards.
        // Otherwise, when no active element asks for a password, the track is launched.
        if (passwordData.passwords.Count == 0)
        {
            if (passwordData.hasTimeLock)
            {
                await view.ShowTimeLockedMessage(passwordData.timeMessage);
                Refresh();
            }
            else
            {
                await LaunchActiveTrack();
            }
            return;
        }

        await PromptForPassword(passwordData.hasTimeLock, passwordData.timeMessage, isRetryAfterWrong: false);
    }

    private async Task PromptForPassword(bool isTimeLocked, string timeLockedMessage, bool isRetryAfterWrong)
    {
        string passwordInput = await view.ShowPasswordPrompt(isTimeLocked, timeLockedMessage, isRetryAfterWrong);
        // A null input means the dialog was cancelled, and the flow returns to the cards.
        if (passwordInput == null)
        {
            Refresh();
            return;
        }

        if (!TryAcknowledgeWithPassword(passwordInput))
        {
            // A wrong password re-prompts in "wrong password" mode, repeating until a match or a
            // cancel.
            await PromptForPassword(isTimeLocked, timeLockedMessage, isRetryAfterWrong: true);
            return;
        }

        PlayerData.Save();

        // One password may satisfy only some lockout elements, so if the lockout is still active
        // the analysis and prompt run again.
        if (ProtocolManager.currentLockout != null && ProtocolManager.currentLockout.CheckStatus() == ProtocolStatus.Lockout)
        {
            await HandleLockout();
        }
        else
        {
            if (ProtocolManager.currentLockout != null)
                ProtocolManager.AdvanceSequence(skipLockout: true);
            await LaunchActiveTrack();
        }
    }

    // ---------------------------------------------------------------
    //  Lockout analysis helpers
    // ---------------------------------------------------------------

    private static (List<string> passwords, bool hasTimeLock, string timeMessage) AnalyzeLockout()
    {
        var passwords = new List<string>();
        bool hasTimeLock = false;
        string timeMessage = "";

        if (ProtocolManager.currentLockout != null)
        {
            foreach (var lockoutElementId in ProtocolManager.currentLockout)
            {
                LockoutElement element = lockoutElementId.Element;
                if (element != null)
                {

                    // Only elements that are currently locked contribute passwords, both the
                    // normal one and the bypass one, and empty passwords are skipped.
                    if (element.CheckLockout(DateTime.Now, ProtocolManager.SequenceTimes))
                    {
                        string pwd = element.GetPassword();
                        if (!string.IsNullOrEmpty(pwd)) passwords.Add(pwd);

                        string bypassPwd = element.GetBypassPassword();
                        if (!string.IsNullOrEmpty(bypassPwd)) passwords.Add(bypassPwd);
                    }

                    // The time-lock flag is checked on every time-based element with an
                    // expiration, whether or not it is currently locked. A later element's message
                    // overwrites an earlier one.
                    if (element.IsTimeBased)
                    {
                        if (element.GetLockoutExpiration() != null)
                        {
                            hasTimeLock = true;
                            timeMessage = element.GetLockoutMessage();
                        }
                    }
                }
            }
        }

        return (passwords, hasTimeLock, timeMessage);
    }

    private static bool TryAcknowledgeWithPassword(string passwordInput)
    {
        if (ProtocolManager.currentLockout == null) return false;

        bool passwordFound = false;
        // The input is trimmed and compared case-insensitively with each trimmed stored password,
        // so " Abc " matches "abc". A null input becomes empty and never matches, because empty
        // passwords are skipped.
        string trimmed = (passwordInput ?? string.Empty).Trim();

        foreach (var lockoutElementId in ProtocolManager.currentLockout)
        {
            LockoutElement element = lockoutElementId.Element;
            if (element != null && element.CheckLockout(DateTime.Now, ProtocolManager.SequenceTimes))
            {
                string correctPwd = element.GetPassword();
                if (!string.IsNullOrEmpty(correctPwd) && string.Equals(trimmed, correctPwd.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    // The normal password acknowledges the element, while the bypass password
                    // clears its lockout instead. The loop does not stop at a match, so one input
                    // can satisfy several elements that share a password.
                    element.Acknowledge();
                    passwordFound = true;
                }
                else
                {
                    string bypassPwd = element.GetBypassPassword();
                    if (!string.IsNullOrEmpty(bypassPwd) && string.Equals(trimmed, bypassPwd.Trim(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        element.ClearLockout();
                        passwordFound = true;
                    }
                }
            }
        }

        return passwordFound;
    }

    private static TrackCardStatus DetermineTrackStatus(ProtocolTrack track)
    {
        // A track with no protocol has nothing left to run.
        if (track.CurrentProtocol == null)
            return TrackCardStatus.Completed;

        // A protocol is finished once every one of its sessions has been completed.
        if (track.SessionNumber >= track.CurrentProtocol.SessionCount)
            return TrackCardStatus.Completed;

        // Completion is tested before the lockout, so a finished track shows Completed even when
        // its lockout expiration is still in the future.
        if (track.LockoutExpiration > DateTime.Now)
            return TrackCardStatus.Locked;

        return TrackCardStatus.Available;
    }

    private static IEnumerable<string> GetSessionElementNames()
    {
        if (ProtocolManager.currentSession == null)
            yield break;

        foreach (var e in ProtocolManager.currentSession.sessionElements.Select(x => x.Element))
        {
            // Element types that are not known session element types use their own name.
            if (!Enum.TryParse(e.ElementType, out Study.SessionElementType type))
            {
                yield return e.ElementType;
                continue;
            }

            // Battery elements are listed by their battery name, and every other parsed type by
            // its element type string.
            yield return type switch
            {
                Study.SessionElementType.battery => ((Study.BatterySessionElement)e).batteryName,
                _ => e.ElementType
            };
        }
    }

    /// <summary>
    /// A throwaway session element that shows one instruction screen in place of the skipped
    /// session's content.
    /// </summary>
    private sealed class DryRunInstructionElement : SessionElement
    {
        private readonly string instructionText;
        private readonly string headerText;

        public override string ElementType => "DryRunInstruction";

        public DryRunInstructionElement(string text, string header)
        {
            instructionText = text;
            headerText = header;
        }

        protected override void _PopulateJSONObject(JsonObject jsonObject)
        {
            // Only the instruction text is written to JSON; the header is not stored.
            jsonObject.Add("Text", instructionText);
        }

        public override Task ExecuteElement(bool resuming)
        {
            // The header serves as both the battery name and the instruction stage title.
            var battery = new Stimuli.BatteryInfo(headerText, new Stimuli.InstructionsStageInfo(headerText, instructionText));
            MenuManager menuManager = UnityEngine.Object.FindAnyObjectByType<MenuManager>();
            return BatteryManager.RunBattery(battery, menuManager, null);
        }
    }
}
