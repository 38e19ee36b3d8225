/*
 * Runs the user selection screen of a study app. It lists local users as selectable buttons,
 * creating a hidden Admin account the first time it is missing. A selected user can be started or
 * resumed, and admins can delete users, change the session or element a user resumes at, skip or
 * bypass lockouts, or dry-run a session. New users come from an online creation menu whose
 * callbacks store server data in user settings, prepare the protocol through ProtocolManager and
 * download batteries, assessments and stimuli in three stages. Most actions first log the target
 * user into PlayerData, because ProtocolManager and BGCScience read the logged-in user's state.
 * Launching passes through CheckForPasswordAndLoadUser, which checks lockouts and passwords before
 * LoadUser downloads anything missing and runs the next element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using BGC.IO;
using BGC.Users;
using static BGC.Study.ProtocolManager;
using BGC.MonoUtility;
using BGC.Study;
using Downloadable;
using Serialization;
using Stimuli;
using BGC.UI;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using Core.DownloadManager;
using PL;
using Study;

/// <summary>
/// Subframe of the menu system: FocusAcquired rebuilds the list each time the frame is shown, and
/// FocusLost drops the selection.
/// </summary>
public class BGCScienceUserIDMenu : SubFrame
{
    /// <summary>
    /// Buttons keyed by user name, filled in FocusAcquired. UpdateUI reads it, and DeleteUser uses
    /// it to destroy one user's button.
    /// </summary>
    private readonly Dictionary<string, OnlineUserButton> userButtons = new Dictionary<string, OnlineUserButton>();

    [Header("UserID Menu Elements")]
    [SerializeField] private GameObject userButtonPanel;
    [SerializeField] private Button createNewUserButton;
    [SerializeField] private Button startButton;
    /// <summary>
    /// Shown whenever the global player data reports the device as unlocked (see UpdateUI).
    /// </summary>
    [SerializeField] private GameObject deviceUnlockedText;
    [Header("Prefabs")]
    [SerializeField] private GameObject userButtonTemplate;
    /// <summary>
    /// A separator is instantiated after each user button but is not tracked in userButtons, so it
    /// is only removed when FocusAcquired clears every child of the panel.
    /// </summary>
    [SerializeField] private GameObject userEntrySeparatorTemplate;

    /// <summary>
    /// Set by Initialize and used by HandleSpecialServerCodesAsync; several other methods look up a
    /// MenuManager in the scene instead.
    /// </summary>
    private MenuManager menuManager;
    public StatusPanel StatusPanel
    {
        get { return statusPanel; }
    }

    /// <summary>
    /// statusPanel is assigned only here, so Initialize must run before user creation or any
    /// download, since those paths write status text and toggle the panel.
    /// </summary>
    private StatusPanel statusPanel;public void Initialize(MenuManager menuManager, StatusPanel statusPanel)
    {
        this.menuManager = menuManager;
        this.statusPanel = statusPanel;
    }

    /// <summary>
    /// Null when no user is selected. The Start button is interactable only while this is set, and
    /// the edit handlers read the user name from it.
    /// </summary>
    private OnlineUserButton selectedUserButton;
    /// <summary>
    /// Each dialog string is first looked up by key through this object, and the hard-coded English
    /// text is used when the lookup fails.
    /// </summary>
    private PlatformStringInLineLocalizable platformStringInLineLocalizable;

    /// <summary>
    /// Wires the two fixed buttons once per component lifetime; per-user buttons are wired in
    /// FocusAcquired because they are recreated.
    /// </summary>
    private void Awake()
    {
        platformStringInLineLocalizable = new PlatformStringInLineLocalizable(string.Empty, string.Empty, true);
        createNewUserButton.onClick.AddListener(CreateUserButtonPressed);
        startButton.onClick.AddListener(StartButtonPressed);
    }

    /// <summary>
    /// Rebuilds the whole list from current player data, so any change to users (creation,
    /// deletion, lockout changes) is shown by calling this again.
    /// </summary>
    public override void FocusAcquired()
    {
        // Removes every panel child, separators included; Unity destroys them at the end of the
        // frame, not immediately.
        foreach (Transform child in userButtonPanel.transform)
        {
            Destroy(child.gameObject);
        }
        userButtons.Clear();

        // Makes sure an Admin account exists. Its AdminAccess flag is written through a separate
        // UserData load/save, so the logged-in user is not changed.
        if(!PlayerData.GetUserNames().Contains("Admin"))
        {
            PlayerData.AddUser("Admin");
            UserData adminUserData = new UserData("Admin");
            adminUserData.Deserialize();
            adminUserData.SetBool("AdminAccess", true);
            adminUserData.Serialize();
        }

        // Admin is left out of the list. Remaining users are ordered first by the study-finished
        // value and then by lockout expiration, both read from each user's data.
        var users = PlayerData.GetAllUserData().Where(x => x.UserName != "Admin").OrderBy(x => BGCScience.GetStudyFinished(x)).ThenBy(x => BGCScience.GetLockoutExpiration(x));
        foreach (var userData in users)
        {
            if (userData.UserName == "Admin")
                continue;

            string userName = userData.UserName;

            var userButtonObject = Instantiate(userButtonTemplate);
            userButtonObject.transform.SetParent(userButtonPanel.transform, false);
            var userButton = userButtonObject.GetComponent<OnlineUserButton>();
            // Gives the button callbacks for selection, skipping a lockout, bypassing a lockout
            // and dry-running a session; each receives this user's data.
            userButton.Initialize(userData, UpdateSelectedUserButton, SkipLockoutForUser, BypassLockoutForUser, DryRunSessionForUser);
            // The lambda captures the loop variable, which C# creates fresh for each foreach
            // iteration, so each delete button deletes its own user.
            userButton.deleteButton.onClick.AddListener(() => RequestDeleteUser(userData.UserName));
            // The two edit handlers act on selectedUserButton rather than on this button's user;
            // UpdateSelectedUserButton shows them only on the selected button.
            userButton.editSessionButton.onClick.AddListener(EditSessionNumber);
            userButton.editSessionElementButton.onClick.AddListener(EditSessionElementNumber);
            Instantiate(userEntrySeparatorTemplate).transform.SetParent(userButtonPanel.transform, false);

            // Dictionary.Add throws if two entries share a user name.
            userButtons.Add(userName, userButton);
        }

        UpdateUI();
    }

    /// <summary>
    /// Only the selection is cleared; the buttons themselves are replaced on the next
    /// FocusAcquired.
    /// </summary>
    public override void FocusLost()
    {
        selectedUserButton = null;
    }

    /// <summary>
    /// Logs in as the given user just long enough to skip an active lockout, then restores whoever
    /// was logged in before and rebuilds the list to show the new lockout state.
    /// </summary>
    private void SkipLockoutForUser(UserData userData)
    {
        if (userData == null)
        {
            Debug.LogWarning($"SkipLockoutForUser: No user data provided");
            return;
        }

        Debug.Log($"[BGCScienceUserIDMenu] SkipLockoutForUser: {userData.UserName}");

        // The current user is remembered so the finally block can log them back in after acting as
        // another user.
        string originalUser = PlayerData.UserName;
        bool wasLoggedIn = !string.IsNullOrEmpty(originalUser);

        if (!PlayerData.LogIn(userData.UserName, LogManager.ClearAllLogs))
        {
            Debug.LogError($"Failed to log in as {userData.UserName} to skip lockout");
            return;
        }

        try
        {
            // The protocol status is read with -1 for both indices, the same first call
            // PrepareProtocol makes; only a Locked status leads to a skip.
            var status = ProtocolManager.TryUpdateProtocol(BGCScience.ProtocolSet, BGCScience.ProtocolKey, -1, -1);
            Debug.Log($"[BGCScienceUserIDMenu] Protocol status for {userData.UserName}: {status}");

            if (status == ProtocolStatus.Locked)
            {
                if (ProtocolManager.SkipCurrentLockout())
                {
                    Debug.Log($"[BGCScienceUserIDMenu] Lockout skipped for {userData.UserName}");
                    // Saving is done while still logged in as the target user, so the skipped
                    // lockout is written to that user's data.
                    PlayerData.Save();
                }
                else
                {
                    Debug.LogWarning($"[BGCScienceUserIDMenu] Failed to skip lockout for {userData.UserName}");
                }
            }
            else
            {
                Debug.LogWarning($"[BGCScienceUserIDMenu] User {userData.UserName} is not locked (status: {status})");
            }
        }
        finally
        {
            // Runs even if a protocol call throws, so the temporary login never outlives this
            // method. The previous user is restored only when one was logged in.
            PlayerData.LogOut();

            if (wasLoggedIn && !string.IsNullOrEmpty(originalUser))
            {
                PlayerData.LogIn(originalUser);
            }
        }

        // Rebuilds the list so the button reflects the lockout change.
        FocusAcquired();
    }

    /// <summary>
    /// Logs in and prepares the user's protocol, then goes straight to the password check.
    /// refreshUIOnLockout is true, so cancelling or dismissing a lockout dialog rebuilds the list.
    /// Downloads are left to LoadUser once the check passes.
    /// </summary>
    private async void BypassLockoutForUser(UserData userData)
    {
        if (userData == null)
        {
            Debug.LogWarning($"BypassLockoutForUser: No user data provided");
            return;
        }

        string userName = userData.UserName;
        // On a failed login or protocol preparation a dialog is shown and nothing else happens.
        if (!PlayerData.LogIn(userName, LogManager.ClearAllLogs))
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string loadFailedHeader, key: "load-failed-header"))
                loadFailedHeader = "Load Failed";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string unableLoadUserMessage, key: "unable-load-user-format"))
                unableLoadUserMessage = "Unable to load user {0}";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, loadFailedHeader, string.Format(unableLoadUserMessage, userName));
            return;
        }

        if (!PrepareProtocol(userName))
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string loadFailedHeader, key: "load-failed-header"))
                loadFailedHeader = "Load Failed";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string unableLoadProtocolMessage, key: "unable-load-protocol-format"))
                unableLoadProtocolMessage = "Unable to load protocol for user {0}";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, loadFailedHeader, string.Format(unableLoadProtocolMessage, userName));
            return;
        }

        await CheckForPasswordAndLoadUser(userName, refreshUIOnLockout: true);
    }

    /// <summary>
    /// Replaces the elements of the user's next session with a single instruction screen plus that
    /// session's end element, then launches through the normal password check. The session
    /// therefore ends through its usual end element without running its content.
    /// </summary>
    private async void DryRunSessionForUser(UserData userData)
    {
        if (userData == null)
        {
            Debug.LogWarning($"DryRunSessionForUser: No user data provided");
            return;
        }

        string userName = userData.UserName;

        // Logs in and prepares the protocol, using the dry-run dialog header on failure.
        if (!LoginAndPrepareUser(userName, "dry-run-failed-header", "Dry Run Failed"))
            return;

        if (currentProtocol == null)
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string failHeader, key: "dry-run-failed-header"))
                failHeader = "Dry Run Failed";
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string noProtocolMessage, key: "no-protocol-loaded-format"))
                noProtocolMessage = "No protocol loaded for user {0}";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, failHeader, string.Format(noProtocolMessage, userName));
            return;
        }

        Session activeSession = null;
        // Starts at the user's current SequenceIndex and takes the first sequence of type Session;
        // lockouts or other sequence types before it are passed over.
        for (int i = SequenceIndex; i < currentProtocol.sequences.Count; i++)
        {
            var seq = currentProtocol.sequences[i];
            if (seq.type == SequenceType.Session)
            {
                activeSession = seq.Session;
                break;
            }
        }

        if (activeSession == null)
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string failHeader, key: "dry-run-failed-header"))
                failHeader = "Dry Run Failed";
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string noActiveSessionMessage, key: "no-active-session-format"))
                noActiveSessionMessage = "No active session found for user {0}";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, failHeader, string.Format(noActiveSessionMessage, userName));
            return;
        }

        // SessionNumber is shown one-based: a stored SessionNumber of 2 gives the text "Session 3
        // is skipped."
        int sessionNumber = SessionNumber + 1;

        SessionElementID? endElementId = null;
        // Searches backward, so the last end element in the session is the one kept.
        for (int i = activeSession.sessionElements.Count - 1; i >= 0; i--)
        {
            var element = activeSession.sessionElements[i].Element;
            if (element is EndSessionElement
                || element is ScriptedEndSessionElement)
            {
                endElementId = activeSession.sessionElements[i];
                break;
            }
        }

        // For a session with elements [Battery A, Battery B, End], the list becomes
        // [DryRunInstruction, End]. If no end element exists, only the instruction remains.
        var instructionElement = new DryRunInstructionElement($"Session {sessionNumber} is skipped.");
        activeSession.sessionElements = new List<SessionElementID> { new SessionElementID(instructionElement.id) };
        if (endElementId.HasValue)
            activeSession.sessionElements.Add(endElementId.Value);

        // Progress is reset so execution starts at the first element of the replaced list and is
        // not treated as a resumed session.
        ElementNumber = 0;
        SessionInProgress = false;
        WasForceCloseInterrupted = false;
        // nextSessionElementIndex is reset only when the modified session is the one
        // ProtocolManager has loaded as current.
        if (currentSession == activeSession)
            nextSessionElementIndex = 0;

        await CheckForPasswordAndLoadUser(userName, refreshUIOnLockout: true);
    }

    private void RefreshUserList()
    {
        FocusAcquired();
    }

    /// <summary>
    /// Called by <see cref="OnlineUserButton"/> callback when a UserID button is pressed.
    /// </summary>
    private void UpdateSelectedUserButton(OnlineUserButton newSelectedButton)
    {
        // The previous selection is un-highlighted and its edit buttons hidden before the new one
        // is applied.
        if (selectedUserButton != null)
        {
            selectedUserButton.SetHighlighted(false);
            selectedUserButton.editSessionButton.gameObject.SetActive(false);
            selectedUserButton.editSessionElementButton.gameObject.SetActive(false);
        }

        // Pressing the selected button again deselects it, leaving no selection and disabling
        // Start.
        if (selectedUserButton == newSelectedButton)
        {
            selectedUserButton = null;
        }
        else
        {
            selectedUserButton = newSelectedButton;
        }

        if (selectedUserButton != null)
        {
            selectedUserButton.SetHighlighted(true);
            // Session and element editing are hidden for parallel-protocol users, because the edit
            // handlers work on a single protocol's session and element indices.
            bool canModifySession = !selectedUserButton.IsParallelProtocol;
            selectedUserButton.editSessionButton.gameObject.SetActive(canModifySession);
            selectedUserButton.editSessionElementButton.gameObject.SetActive(canModifySession);
        }

        UpdateUI();
    }

    /// <summary>
    /// Called by <see cref="OnlineUserButton"/> when locking/unlocking the button.
    /// </summary>
    public void LockStateChanged()
    {
        // UpdateUI re-reads the global lock flag and admin access, which the button's lock toggle
        // may have changed.
        UpdateUI();
    }

    private void CreateUserButtonPressed()
    {
        // Hands the online creation menu the status panel, the game name, the single-user and
        // batch creation handlers, a completion callback that rebuilds the list, the scene-loading
        // callback and the special-code handler.
        var localStatusPanel = statusPanel;
        var gameName = BGCServer.GameName;
        var serverUserCreation = new Func<string, LightJson.JsonObject, Task<bool>>(AddServerUserAsync);
        var serverSpecialCodes = new Func<string, Task<bool>>(HandleSpecialServerCodesAsync);
        CreateUserMenu.OnlineOnlyAsync(localStatusPanel, gameName, serverUserCreation, AddServerUserBatchAsync, () =>
         {
             FocusAcquired();
         }, NexusUserCallback, serverSpecialCodes);
    }

    private void NexusUserCallback()
    {
        StartCoroutine(LoadNexusLogin());
    }

    /// <summary>
    /// Loads the NexusLogin scene on top of the current one and yields once per frame until loading
    /// finishes; nothing runs afterward.
    /// </summary>
    private IEnumerator LoadNexusLogin()
    {
        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync("NexusLogin", LoadSceneMode.Additive);
        while (!asyncOperation.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Returns true when the code was handled here. Only "calibrate-visual" is handled: it pushes
    /// the visual calibration window and initializes its task once the scene is available. Nothing
    /// is awaited, so the task completes synchronously.
    /// </summary>
    private async Task<bool> HandleSpecialServerCodesAsync(string code)
    {
        if (code == "calibrate-visual")
        {
            menuManager.PushWindowState(MenuManager.WindowState.PL_VisualCalibration, scene =>
            {
                var visualCalibrationTask = scene.GetMonoBehaviour<VisualCalibrationTask>();
                visualCalibrationTask.Initialize(menuManager);
            });
            return true;
        }
        return false;
    }

    /// <summary>
    /// Creates, logs in and configures a single user from server data, prepares their protocol and
    /// starts the downloads. It returns before the downloads finish: DownloadRequirements is async
    /// void, so a later download failure shows its own dialog and logs the user out instead of
    /// changing this return value.
    /// </summary>
    public async Task<bool> AddServerUserAsync(string newName, LightJson.JsonObject serverData)
    {
        var organization = (string)serverData["bucket"];
        var study = (string)serverData["uploadDirectory"];
        var loggingName = (string)serverData["loggingName"];
        var serverCode = (string)serverData["serverCode"];
        // The "condition" field holds JSON text, which is parsed into an object here.
        var condition = (LightJson.JsonObject)LightJson.Serialization.JsonReader
            .Parse((string)serverData["condition"]);

        // Either a failed add (the dialog text treats this as an existing name) or a failed login
        // stops creation; the status panel is hidden so the error dialog is visible.
        if (!PlayerData.AddUser(newName, loggingName) || !PlayerData.LogIn(newName, LogManager.ClearAllLogs))
        {
            statusPanel.gameObject.SetActive(false);
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage,
                    key: "user-creation-error-header"))
                headerMessage = "User Creation Error";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string formatMessage,
                    key: "user-creation-error-exists-format"))
                formatMessage =
                    "Failed to create user {0}.\n\nUser already exists. Please select user <color=#66ff00>{0}</color> from the list of available users.\n\nIf you have any questions, please contact <color=yellow>support@studylab.example</color>";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, string.Format(formatMessage, newName));
            return false;
        }

        // An optional protocol JSON string is written to Protocols/<user name>.json. If the write
        // fails, the new user's data is deleted so no half-created user is left.
        if (serverData.ContainsKey("protocol") && !string.IsNullOrEmpty((string)serverData["protocol"]))
        {
            if (!FileWriter.WriteJson(DataManagement.PathForDataFile("Protocols", newName + ".json"),
                    () => (LightJson.JsonObject) LightJson.Serialization.JsonReader.Parse((string)serverData["protocol"])))
            {
                PlayerData.DeleteUserData(newName);
                
                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage,
                        key: "user-creation-error-header"))
                    headerMessage = "User Creation Error";

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string formatMessage,
                        key: "user-creation-error-failed-create-format"))
                    formatMessage = "Failed to create {0}";

                ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, string.Format(formatMessage, DataManagement.PathForDataFile("Protocols", newName + ".json")));
                return false;
            }

            // ProtocolSet is set to the user's name so the protocol file just written is the one
            // loaded for this user.
            BGCScience.ProtocolSet = newName;
        }

        // Every condition key except PushLogs (matched case-insensitively) is stored on the
        // logged-in user as a JSON value. For {"PushLogs": false, "X": 1}, PushLogs becomes false
        // and X is stored. When the key is absent, PushLogs stays true.
        var pushLogs = true;
        foreach (var pair in condition)
        {
            if (pair.Key.Equals("PushLogs", StringComparison.OrdinalIgnoreCase))
            {
                pushLogs = (bool)pair.Value;
                continue;
            }

            PlayerData.SetJsonValue(pair.Key, pair.Value);
        }

        // These settings go to the logged-in user, which is the new user after the login above;
        // the Save persists them before the protocol is prepared.
        BGCScience.PushLogs = pushLogs;
        BGCScience.Organization = organization;
        BGCScience.Study = study;
        BGCScience.ServerCode = serverCode;
        BGCScience.HasUserBatteries = true;
        BGCScience.ConditionFileName = (string)serverData["jsonDirectoryPath"];
        BGCScience.ProtocolFileName = (string)serverData["jsonProtocolPath"];
        PlayerData.Save();

        if (!PrepareProtocol(newName))
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string loadFailedHeader,
                    key: "load-failed-header"))
                loadFailedHeader = "Load Failed";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string unableLoadProtocolMessage,
                    key: "unable-load-protocol-format"))
                unableLoadProtocolMessage = "Unable to load protocol for user {0}";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, loadFailedHeader, string.Format(unableLoadProtocolMessage, newName));
            return false;
        }

        // For parallel protocols the session counts of all tracks are added up, with a track that
        // has no current protocol counting as 0. Tracks with 4 and 6 sessions give a total of 10.
        if (BGCScience.IsParallelProtocol)
        {
            int total = 0;
            foreach (var track in ProtocolManager.Tracks.Values)
            {
                total += track.CurrentProtocol?.SessionCount ?? 0;
            }
            BGCScience.TotalSessionCount = total;
        }
        else
        {
            BGCScience.SessionCount = currentProtocol.SessionCount;
        }
        PlayerData.Save();

        // HasUserBatteries was set to true above, so batteries are stored under the new user's
        // name.
        BatterySerialization.SetUser(BGCScience.HasUserBatteries ? newName : null);

        // Runs after all three download stages succeed. It asks whether to begin the session:
        // parallel protocols open the track hub, and single protocols go through the password
        // check, with the list refreshed if a lockout dialog is dismissed.
        async Task DownloadRequirementsTask()
        {
            ShowRunSessionConfirmation(async () =>
            {
                if (BGCScience.IsParallelProtocol)
                {
                    MenuManager menuManager = UnityEngine.Object.FindAnyObjectByType<MenuManager>();
                    menuManager.SetWindowState(MenuManager.WindowState.TrackHub, ShowPanelMode.Queue);
                    return;
                }

                await CheckForPasswordAndLoadUser(newName, refreshUIOnLockout: true);
            });
        };
        // Not awaited: DownloadRequirements is async void and runs the callback only when every
        // stage succeeds.
        DownloadRequirements(DownloadRequirementsTask, serverCode);

        return true;
    }

    /// <summary>
    /// Shows a confirm dialog. Confirming runs onConfirmAsync, while declining logs the user out,
    /// clears the battery user and rebuilds the list, leaving the new user created but not started.
    /// </summary>
    private void ShowRunSessionConfirmation(Func<Task> onConfirmAsync)
    {
        if (!platformStringInLineLocalizable.TryGetLocalizedText(out string confirmHeader,
                key: "begin-session-header"))
            confirmHeader = "Begin Session?";

        if (!platformStringInLineLocalizable.TryGetLocalizedText(out string confirmMessage,
                key: "begin-session-body"))
            confirmMessage = "Do you want to begin the session now?";

        async Task CallbackWrapper(ModalDialog.Response response)
        {
            switch (response)
            {
                case ModalDialog.Response.PositiveButton:
                {
                    if (onConfirmAsync != null)
                        await onConfirmAsync();
                    break;
                }
                case ModalDialog.Response.NegativeButton:
                {
                    PlayerData.LogOut();
                    BatterySerialization.SetUser(null);
                    FocusAcquired();
                    break;
                }
                default:
                {
                    Debug.LogError($"Unexpected ModalDialog.Response: {response}");
                    break;
                }
            }
        }

        ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStopCancel, confirmHeader, confirmMessage, null,
            CallbackWrapper);
    }

    /// <summary>
    /// Holds the error text from the most recent failed battery or assessment download callback; it
    /// is shared by both download methods and put into their final exception message.
    /// </summary>
    private string lastErrorMessage = "";
    /// <summary>
    /// Batch version of user creation. It never logs the user in: settings are written straight to
    /// a UserData object, and failures are reported through serverData["errorMessage"] instead of
    /// dialogs. Unlike AddServerUserAsync, it awaits all downloads before returning, so the result
    /// reflects download success.
    /// </summary>
    private async Task<bool> AddServerUserBatchAsync(string newName, LightJson.JsonObject serverData)
    {
        var organization = (string)serverData["bucket"];
        var study = (string)serverData["uploadDirectory"];
        var loggingName = (string)serverData["loggingName"];
        var serverCode = (string)serverData["serverCode"];
        var condition = (LightJson.JsonObject)LightJson.Serialization.JsonReader
            .Parse((string)serverData["condition"]);

        if (!PlayerData.AddUser(newName, loggingName))
        {
            serverData["errorMessage"] = "Failed to create user " + newName + ".\n\nUser already exists. Please select user <color=#66ff00>" + newName + "</color> from the list of available users.\n\nIf you have any questions, please contact <color=yellow>support@studylab.example</color>";
            return false;
        }

        var newUser = new UserData(newName);
        // Loads the record that AddUser just created, so the settings below are added to it.
        if (!newUser.Deserialize())
        {
            serverData["errorMessage"] = "Failed to find user data for user " + newName + ".";
            return false;
        }
        
        if (serverData.ContainsKey("protocol") && !string.IsNullOrEmpty((string)serverData["protocol"]))
        {
            var protocolObject = (LightJson.JsonObject)LightJson.Serialization.JsonReader
                .Parse((string)serverData["protocol"]);

            if (!FileWriter.WriteJson(DataManagement.PathForDataFile("Protocols", newName + ".json"), () => protocolObject))
            {
                PlayerData.DeleteUserData(newName);
                serverData["errorMessage"] = "Failed to create " + DataManagement.PathForDataFile("Protocols", newName + ".json");
                return false;
            }

            // The protocol set is named after the user, matching the file written just above.
            newUser.SetString("ProtocolSet", newName);
        }

        // All condition pairs are copied, including any PushLogs key; the SetBool below then sets
        // PushLogs to true regardless of the condition.
        foreach (var pair in condition)
        {
            newUser.SetJsonValue(pair.Key, pair.Value);
        }

        newUser.SetBool("PushLogs", true);
        newUser.SetString("Organization", organization);
        newUser.SetString("Study", study);
        newUser.SetString("ServerCode", serverCode);
        newUser.SetBool("HasUserBatteries", true);
        newUser.SetString("ConditionFileName", (string)serverData["jsonDirectoryPath"]);
        newUser.SetString("ProtocolFileName", (string)serverData["jsonProtocolPath"]);

        statusPanel.Status = "Preparing protocol...";

        // ProtocolSet is read back with an empty default, which applies when the server sent no
        // protocol.
        string protocolSetLocal = newUser.GetString("ProtocolSet", "");
        var keys = BGCScience.GetProtocolKeys(newUser);
        // More than one protocol key makes this a parallel-protocol user: every track is prepared
        // and the total session count is stored. Otherwise a single protocol is prepared and its
        // SessionCount is stored.
        if (keys != null && keys.Count > 1)
        {
            ProtocolManager.PrepareParallelProtocols(protocolSetLocal, keys);
            int total = 0;
            foreach (var track in ProtocolManager.Tracks.Values)
            {
                total += track.CurrentProtocol?.SessionCount ?? 0;
            }
            BGCScience.SetTotalSessionCount(newUser, total);
        }
        else
        {
            string protocolKeyLocal = newUser.GetString("ProtocolKey", "");
            ProtocolManager.PrepareProtocol(protocolSetLocal, protocolKeyLocal);
            newUser.SetInt("SessionCount", ProtocolManager.currentProtocol.SessionCount);
        }
        // Settings are persisted before downloading, so the user exists with its configuration
        // even if a download fails.
        newUser.Serialize();

        // Batteries are stored under this user's name during the downloads, and the battery user
        // is cleared again afterward.
        BatterySerialization.SetUser(newName);

        bool downloadSucceeded = true;
        // Each track with a current protocol downloads its requirements in turn, and the loop
        // stops at the first failing track.
        foreach (var track in ProtocolManager.Tracks.Values)
        {
            if (track.CurrentProtocol != null)
            {
                bool trackOk = await DownloadRequirementsBatchAsync(track.CurrentProtocol, serverCode);
                if (!trackOk)
                {
                    downloadSucceeded = false;
                    break;
                }
            }
        }
        
        BatterySerialization.SetUser(null);
        
        // Clears the ProtocolManager state prepared for this user once its downloads have
        // finished.
        ProtocolManager.HardClearAll();

        if (downloadSucceeded)
        {
            // AllDownloaded is set only on success; the second Serialize stores it along with the
            // rest of the record.
            newUser.SetBool("AllDownloaded", true);
            statusPanel.Status = "Download complete.";
        }
        else
        {
            statusPanel.Status = "Download failed.";
            serverData["errorMessage"] = "Failed to download dependencies.";
        }

        newUser.Serialize();
        return downloadSucceeded;
    }

    /// <summary>
    /// Downloads batteries, then assessments, then stimuli for every loaded protocol, updating the
    /// status panel. A failed or empty stage shows a dialog, hides the panel, logs the user out and
    /// returns without running the callback. Being async void, callers continue as soon as the
    /// first await is reached.
    /// </summary>
    private async void DownloadRequirements(Func<Task> callback, string serverCode)
    {
        statusPanel.gameObject.SetActive(true);

        var protocolsToDownload = new List<Protocol>();

        // Parallel protocols download for every track that has a current protocol; otherwise only
        // ProtocolManager.currentProtocol is used.
        if (ProtocolManager.IsParallelProtocol)
        {
            foreach (var track in ProtocolManager.Tracks.Values)
            {
                if (track.CurrentProtocol != null)
                    protocolsToDownload.Add(track.CurrentProtocol);
            }
        }
        else
        {
            var proto = ProtocolManager.currentProtocol;
            if (proto != null)
                protocolsToDownload.Add(proto);
        }

        // With nothing loaded, the user is logged out after the error dialog, the same as when a
        // stage fails.
        if (protocolsToDownload.Count == 0)
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage,
                    key: "download-error"))
                headerMessage = "Download Error";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string bodyMessage,
                    key: "no-protocol-loaded-body"))
                bodyMessage = "No protocol was loaded";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, bodyMessage);
            Debug.LogError("Battery Download Error: No protocol was loaded");

            statusPanel.gameObject.SetActive(false);
            PlayerData.LogOut();
            return;
        }

        statusPanel.Title = "Downloading";

        try
        {
            // Stage order matters: DownloadAssessments throws if a battery is missing, so
            // batteries must be on disk first.
            statusPanel.Status = "Stage 1/3:\nAcquiring Batteries";
            foreach (var protocol in protocolsToDownload)
            {
                await DownloadBatteries(protocol, serverCode);
            }
        }
        catch (Exception e)
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage,
                    key: "download-error"))
                headerMessage = "Download Error";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string internetMessage,
                    key: "internet-connection-format"))
                internetMessage =
                    "{0}\n\nPlease ensure your Internet connection is stable.";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, string.Format(internetMessage, e.Message));
            Debug.LogError($"Battery Download Error: {e.Message}");

            statusPanel.gameObject.SetActive(false);
            PlayerData.LogOut();
            return;
        }

        try
        {
            statusPanel.Status = "Stage 2/3:\nAcquiring Assessments";
            foreach (var protocol in protocolsToDownload)
            {
                await DownloadAssessments(protocol);
            }
        }
        catch (Exception e)
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage,
                    key: "download-error"))
                headerMessage = "Download Error";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string internetMessage,
                    key: "internet-connection-format"))
                internetMessage =
                    "{0}\n\nPlease ensure your Internet connection is stable.";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, string.Format(internetMessage, e.Message));
            Debug.LogError($"Assessment Download Error: {e.Message}");

            statusPanel.gameObject.SetActive(false);
            PlayerData.LogOut();
            return;
        }

        try
        {
            statusPanel.Status = "Stage 3/3:\nDownloading Stimuli";

            // Progress<T> posts reports to the synchronization context it was created on, so
            // UpdateDownloadStatus runs on the thread that started this method.
            var progressUpdater = new Progress<string>(UpdateDownloadStatus);
            foreach (var protocol in protocolsToDownload)
            {
                await DownloadStimuli(protocol, progressUpdater, serverCode);
            }
        }
        catch (Exception e)
        {
            // A cancellation gets its own header and is not logged as an error; both cases still
            // log the user out.
            bool isCancellation = e is OperationCanceledException;
            string message = e.Message;

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage,
                    key: isCancellation ? "download-canceled-header" : "download-error"))
                headerMessage = isCancellation ? "Download Canceled" : "Download Error";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, message);

            if (!isCancellation)
            {
                Debug.LogError($"Stimulus Download Error: {e.Message}");
            }

            statusPanel.gameObject.SetActive(false);
            PlayerData.LogOut();
            return;
        }
        // Marks the logged-in user as fully downloaded, so LoadUser and StartButtonPressed launch
        // directly next time.
        BGCScience.AllDownloaded = true;

        statusPanel.gameObject.SetActive(false);

        if (callback != null)
            await callback();
    }

    /// <summary>
    /// Runs the same three stages for one protocol without dialogs or a progress reporter. It
    /// returns false on the first failing stage, logging the exception unless it is a cancellation.
    /// </summary>
    private async Task<bool> DownloadRequirementsBatchAsync(Protocol protocol, string serverCode)
    {
        if (protocol == null)
        {
            Debug.LogError("Battery Download Error: No protocol was loaded");
            return false;
        }

        try
        {
            statusPanel.Status = "Downloading batteries...";
            await DownloadBatteries(protocol, serverCode);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return false;
        }

        try
        {
            statusPanel.Status = "Downloading assessments...";
            await DownloadAssessments(protocol);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return false;
        }

        try
        {
            statusPanel.Status = "Downloading stimuli...";
            await DownloadStimuli(protocol, null, serverCode);
        }
        catch (Exception e)
        {
            if (!(e is OperationCanceledException))
            {
                Debug.LogException(e);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Receives progress text from the stimulus download and appends it below the stage heading.
    /// </summary>
    private void UpdateDownloadStatus(string progress)
    {
        statusPanel.Status = "Stage 3/3:\nDownloading Stimuli\n" + progress;
    }

    /// <summary>
    /// Downloads every battery the protocol needs, sub-batteries included, in repeated rounds until
    /// all are on disk. Errors are counted across rounds, and a round that finishes without error
    /// does not count. After the sixth error, or a round that runs past the time limit, it throws.
    /// </summary>
    private async Task DownloadBatteries(Protocol currentProtocol, string serverCode)
    {
        // Battery names come from battery elements, taking the first session for each session id
        // and the first element for each element id, so repeated sessions are scanned once.
        var batteries = new HashSet<string>(currentProtocol.Sessions.GroupBy(x => x.id)
            .SelectMany(x => x.First().sessionElements).GroupBy(x => x.id).Select(x => x.First().Element)
            .OfType<BatterySessionElement>().Cast<BatterySessionElement>().Select(x => x.batteryName));
        int erroredAttempts = 0;

        if (batteries.Count == 0)
            return;

        // Each round starts from every name known so far, including sub-batteries found in earlier
        // rounds, because sub-batteries are only known once their parent battery is on disk.
        do
        {
            bool activeDownloads = false;

            var queue = new Queue<string>(batteries);
            var notReady = new HashSet<string>();
            while (queue.Count > 0)
            {
                var name = queue.Dequeue();

                if (BatterySerialization.HasBattery(name))
                {
                    foreach (var subBattery in BatterySerialization.GetSubBatteries(name))
                    {
                        // HashSet.Add returns false for names already seen, so each sub-battery is
                        // queued once per round.
                        if (batteries.Add(subBattery))
                            queue.Enqueue(subBattery);
                    }
                }
                else
                {
                    notReady.Add(name);
                }
            }

            // Returns normally once nothing is missing, which is the only way out of the loop
            // without an exception.
            if (notReady.Count == 0)
                return;

            activeDownloads = true;

            // Both callbacks clear activeDownloads, ending the wait below; the error callback also
            // records the message and counts the failed attempt.
            BatterySerialization.DownloadBatteries(notReady.Select(BatterySerialization.GetSanitizedBatteryFilename), serverCode, () => { activeDownloads = false; }, (code, error) =>
            {
                activeDownloads = false;
                lastErrorMessage = error;
                erroredAttempts++;
            });
            int cumulativeWait = 0;
            // Checks every 200 ms for up to 60000 ms, which is 300 checks or about one minute per
            // round.
            while (activeDownloads && cumulativeWait < 60000)
            {
                await Task.Delay(200);
                cumulativeWait += 200;
            }

            // Reloads batteries from disk so the next round's HasBattery and GetSubBatteries see
            // the new files; this happens even when the round timed out.
            BatterySerialization.DeserializeAll();
            if (activeDownloads)
            {
                throw new Exception("Battery Downloads failed to finish within a minute");
            }
        } while (erroredAttempts <= 5);

        throw new Exception(
            $"Downloads failed to finish without errors over {erroredAttempts} attempts. Last Error:\n{lastErrorMessage}");
    }

    /// <summary>
    /// Downloads the shared assessments that the protocol's batteries reference, using the same
    /// round, timeout and error-count pattern as DownloadBatteries.
    /// </summary>
    private async Task DownloadAssessments(Protocol currentProtocol)
    {
        var neededBatteries = new HashSet<string>(currentProtocol.Sessions.GroupBy(x => x.id)
            .SelectMany(x => x.First().sessionElements).GroupBy(x => x.id).Select(x => x.First().Element)
            .OfType<BatterySessionElement>().Cast<BatterySessionElement>().Select(x => x.batteryName));

        var neededBatteriesQueue = new Queue<string>(neededBatteries);
        // Expands the battery set through sub-batteries. All batteries must already be on disk,
        // otherwise this throws before any assessment is requested.
        while (neededBatteriesQueue.Count > 0)
        {
            var batteryName = neededBatteriesQueue.Dequeue();
            if (!BatterySerialization.HasBattery(batteryName))
                throw new Exception("Missing battery when download assessments: " + batteryName);

            foreach (var subBatteryName in BatterySerialization.GetSubBatteries(batteryName))
            {
                if (neededBatteries.Add(subBatteryName))
                    neededBatteriesQueue.Enqueue(subBatteryName);
            }
        }

        // Each assessment name is requested once even when several batteries share it.
        var sharedAssessments = neededBatteries.SelectMany(BatterySerialization.GetSharedAssessments).Distinct().ToArray();
        int erroredAttempts = 0;

        if (sharedAssessments.Length == 0)
            return;

        do
        {
            bool activeDownloads = false;

            // Recomputed every round from what is on disk, so assessments that arrived in an
            // earlier round are not requested again.
            var notReady = sharedAssessments.Where(x => !AssessmentSerialization.HasAssessment(x)).ToArray();
            if (notReady.Length == 0)
                return;

            activeDownloads = true;

            AssessmentSerialization.DownloadAssessments(notReady.Select(AssessmentSerialization.GetSanitizedAssessmentFilename), () => { activeDownloads = false; }, (code, error) =>
            {
                activeDownloads = false;
                lastErrorMessage = error;
                erroredAttempts++;
            });
            int cumulativeWait = 0;
            while (activeDownloads && cumulativeWait < 60000)
            {
                await Task.Delay(200);
                cumulativeWait += 200;
            }

            AssessmentSerialization.DeserializeAll();
            if (activeDownloads)
            {
                throw new Exception("Assessment Downloads failed to finish within a minute");
            }
        } while (erroredAttempts <= 5);

        throw new Exception(
            $"Downloads failed to finish without errors over {erroredAttempts} attempts. Last Error:\n{lastErrorMessage}");
    }

    /// <summary>
    /// Collects every downloadable dependency and media file reachable from the protocol's
    /// batteries and hands them to the shared DownloadManager. A false completion result becomes an
    /// exception carrying the manager's standard error text.
    /// </summary>
    private async Task DownloadStimuli(Protocol currentProtocol, IProgress<string> progressUpdater, string serverCode)
    {
        BatterySerialization.GetAllBatteryDownloadablesRecursive(
            new HashSet<string>(currentProtocol.Sessions.GroupBy(x => x.id)
                .SelectMany(x => x.First().sessionElements).GroupBy(x => x.id).Select(x => x.First().Element)
                .OfType<BatterySessionElement>().Cast<BatterySessionElement>().Select(x => x.batteryName)),
            out var dependencies, out var media);

        var config = new BGCScienceDownloadManagerConfig(progressUpdater);
        DownloadManager.Instance.StartDownloads(dependencies, media, serverCode, config);

        var completionTask = config.WaitForCompletionAsync();
        if (!await completionTask)
        {
            throw new Exception(DownloadManager.GetStandardErrorMessage(config.DownloadError, config.DownloadableError));
        }
    }

    /// <summary>
    /// Loads the logged-in user's protocol through ProtocolManager and returns whether the user can
    /// proceed. Locked and finished statuses also count as success, so each caller decides how to
    /// handle them.
    /// </summary>
    public bool PrepareProtocol(string userName)
    {
        ProtocolStatus loadStatus;

        if (BGCScience.IsParallelProtocol)
        {
            loadStatus = ProtocolManager.TryUpdateParallelProtocols(BGCScience.ProtocolSet, BGCScience.ProtocolKeys);
        }
        else
        {
            // The result of this first call with -1 indices is discarded; only the second call,
            // made with the user's stored SequenceIndex and ElementNumber, decides the outcome.
            ProtocolManager.TryUpdateProtocol(BGCScience.ProtocolSet, BGCScience.ProtocolKey, -1, -1);
            loadStatus = ProtocolManager.TryUpdateProtocol(BGCScience.ProtocolSet, BGCScience.ProtocolKey, SequenceIndex, ElementNumber);
        }

        // Uninitialized, InvalidProtocol and unknown statuses show a dialog and return false, so
        // callers take their own failure branch.
        switch (loadStatus)
        {
            case ProtocolStatus.ReadyToExecute:
                return true;
            case ProtocolStatus.Locked:
                return true;
            case ProtocolStatus.AllElementsFinished:
                return true;
            case ProtocolStatus.Uninitialized:
            {
                Debug.LogError("Uninitialized");

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage,
                        key: "protocol-failure-header"))
                    headerMessage = "Protocol Failure";

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string bodyMessage,
                        key: "protocol-failure-load-format"))
                    bodyMessage =
                        "Failed to load or locate protocol set \"{0}\".\n\nChange to valid value, like \"DefaultSet\", before proceeding.";

                ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, string.Format(bodyMessage, BGCScience.ProtocolSet));
                return false;
            }
            case ProtocolStatus.InvalidProtocol:
            {
                Debug.LogError("Invalid Protocol");

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage,
                        key: "protocol-failure-header"))
                    headerMessage = "Protocol Failure";

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string bodyMessage,
                        key: "protocol-failure-invalid-key-format"))
                    bodyMessage =
                        "Invalid protocolKey \"{0}\".\n\nChange to a valid value before proceeding.";

                ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, string.Format(bodyMessage, BGCScience.ProtocolKey));
                return false;
            }
            // Moves to the start of the next session and tries again. For example, SessionNumber 3
            // with ElementNumber 7 becomes 4 and 0, and the recursion continues while this status
            // keeps coming back.
            case ProtocolStatus.SessionElementLimitExceeded:
            {
                Debug.LogError("Session Element Limit Exceeded");
                SessionNumber++;
                ElementNumber = 0;

                return PrepareProtocol(userName);
            }
            case ProtocolStatus.FinishedSequence:
                return true;
            default:
            {
                Debug.LogError($"Unexpected ProtocolStatus: {loadStatus}");

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string headerMessage, key: "load-user-error-header"))
                    headerMessage = "Load user error";

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string formatMessage, key: "load-user-error-format"))
                    formatMessage =
                        "There was an error - unable to Initiate Study.  Error code: {0}";
                
                ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, headerMessage, string.Format(formatMessage, loadStatus));

                return false;
            }
        }
    }

    /// <summary>
    /// Refreshes the parts of the screen that depend on admin access, the global lock and the
    /// current selection; it does not rebuild the list.
    /// </summary>
    private void UpdateUI()
    {
        foreach (var onlineButton in userButtons.Values)
        {
            // Delete buttons appear only while settings report admin access.
            onlineButton.DeleteButtonVisibility(SettingsMenu.HasAdminAccess);
        }

        deviceUnlockedText.SetActive(!PlayerData.GlobalData.IsLocked);
        // Start needs a selected user, and the button color is switched to match its enabled
        // state.
        startButton.interactable = selectedUserButton != null;

        if (startButton.interactable == false)
        {
            startButton.GetComponent<Image>().color = new Color32(62, 62, 62, 255);
        }
        else
        {
            startButton.GetComponent<Image>().color = new Color32(83, 177, 255, 255);
        }
    }

    /// <summary>
    /// Scopes battery storage to the user when they have their own batteries, then launches. If
    /// downloads are incomplete, Launch runs only after they all succeed. The method returns true
    /// in every case, before a pending download finishes.
    /// </summary>
    private async Task<bool> LoadUser(string userName)
    {
        BatterySerialization.SetUser(BGCScience.HasUserBatteries ? userName : null);
        if (BGCScience.AllDownloaded)
        {
            await Launch();
        }
        else
        {
            DownloadRequirements(Launch, BGCScience.ServerCode);
        }

        return true;
    }

    /// <summary>
    /// Asks for confirmation before deleting the user.
    /// </summary>
    private void RequestDeleteUser(string userName)
    {
        if (!platformStringInLineLocalizable.TryGetLocalizedText(out string confirmDeleteHeader, key: "confirm-delete-header"))
            confirmDeleteHeader = "Confirm Delete";

        if (!platformStringInLineLocalizable.TryGetLocalizedText(out string confirmDeleteMessage, key: "confirm-delete-user-format"))
            confirmDeleteMessage = "Are you sure you want to delete user \"{0}\"?";

        ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningCancelProceed, confirmDeleteHeader, string.Format(confirmDeleteMessage, userName), response =>
        {
            switch (response)
            {
                case ModalDialog.Response.PositiveButton:
                {
                    DeleteUser(userName);
                    break;
                }
                case ModalDialog.Response.NegativeButton:
                    break;
                default:
                {
                    Debug.LogError($"Unrecognized ModalDialog.Response: {response}");
                    break;
                }
            }
        });
    }
    
    /// <summary>
    /// Removes the user's data, batteries, protocol file, list button and download cache.
    /// </summary>
    private void DeleteUser(string userName)
    {
        // Get the serverCode before deleting the user data so we can use it to clear the cache.
        UserData userData = new UserData(userName);
        userData.Deserialize();
        string serverCode = userData.GetString("ServerCode", "");
        // Users without a stored ServerCode have their cache cleared under their user name
        // instead.
        if (string.IsNullOrEmpty(serverCode))
        {
            serverCode = userName;
        }
        
        PlayerData.DeleteUserData(userName);
        BatterySerialization.DeleteUserBatteries(userName);
        ProtocolManager.DeleteProtocol(userName);
        
        // The user's separator is not tracked and stays until the next FocusAcquired rebuild.
        if (userButtons.ContainsKey(userName))
        {
            Destroy(userButtons[userName].gameObject);
            userButtons.Remove(userName);
        }
        else
        {
            Debug.Log("Failed to find button associate with userName: " + userName);
        }
        
        // Runs last, after the user data it read from has been deleted.
        CacheUtility.DeleteAllCache(serverCode);
    }

    /// <summary>
    /// Asks for a new session number as integer input; EditSessionSubmitted validates it and
    /// applies it to the selected user.
    /// </summary>
    private void EditSessionNumber()
    {
        if (!platformStringInLineLocalizable.TryGetLocalizedText(out string editSessionHeader, key: "edit-session-number"))
            editSessionHeader = "Edit Session";

        if (!platformStringInLineLocalizable.TryGetLocalizedText(out string enterNumberMessage, key: "enter-new-session-number"))
            enterNumberMessage = "Enter new session number.";

        ModalDialog.ShowInputModal(ModalDialog.Mode.ChoosePositiveNegative, editSessionHeader, enterNumberMessage, EditSessionSubmitted, contentType: InputField.ContentType.IntegerNumber);
    }

    /// <summary>
    /// Logs in the selected user, prepares their protocol and shows a dropdown of the current
    /// session's elements with the current element preselected. The choice goes to
    /// EditSessionElementSubmitted.
    /// </summary>
    private void EditSessionElementNumber()
    {
        string userName = selectedUserButton.UserName;
        if (string.IsNullOrEmpty(userName))
            return;

        if (!PlayerData.LogIn(selectedUserButton.UserName, LogManager.ClearAllLogs))
            return;

        if (!PrepareProtocol(userName))
            return;

        // ElementNumber is used directly as an index into the current session's elements.
        int index = ElementNumber;
        var currentSessionEl = currentSession.sessionElements[index].Element;

        if (!Enum.TryParse(currentSessionEl.ElementType, out SessionElementType currentSessionElType))
        {
            Debug.LogError($"Unable to parse current element type: {currentSessionEl.ElementType} into valid SessionElementType enum");
            
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string errorHeader, key: "error-header"))
                errorHeader = "Error";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string errorMessage, key: "parse-protocol-error"))
                errorMessage = "An unexpected error occurred while trying to parse the user's protocol. Please contact the developer.";
            
            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, errorHeader, errorMessage);
            return;
        }

        // Passing false reuses the protocol prepared above instead of preparing it again; ToList
        // runs the iterator now, so SetSession is applied before the dropdown opens.
        var options = GetSessionElementNames(false).ToList();

        // Battery elements are named by battery and others by type, in the same way as
        // GetSessionElementNames, so IndexOf can find the current element. With two elements for
        // the same battery, IndexOf picks the first; with no match it returns -1.
        string currentSessionElStr = currentSessionElType == SessionElementType.Battery
            ? ((BatterySessionElement)currentSessionEl).batteryName
            : currentSessionElType.ToString();

        var idx = options.IndexOf(currentSessionElStr);

        if (!platformStringInLineLocalizable.TryGetLocalizedText(out string editSessionHeader, key: "edit-session-element-header"))
            editSessionHeader = "Edit Session element";

        if (!platformStringInLineLocalizable.TryGetLocalizedText(out string enterNumberMessage, key: "edit-session-element-body-format"))
            enterNumberMessage = "Choose the element the user will run next time they are loaded. Current element is <b>{0}</b>.";

        ModalDialog.ShowDropdownModal(editSessionHeader, string.Format(enterNumberMessage, currentSessionElStr), options, EditSessionElementSubmitted, currentItemsIndex: idx);
    }

    /// <summary>
    /// Returns the names of session elements to display.
    ///
    /// Names will be battery names for battery elements, otherwise element types.
    /// If indicated to load the protocol, the selected user button is used to determine
    /// which user's protocol to load.
    /// </summary>
    private IEnumerable<string> GetSessionElementNames(bool loadProtocol)
    {
        // As an iterator, none of this runs until the result is enumerated, so PrepareProtocol and
        // SetSession run at enumeration time.
        if (loadProtocol)
        {
            string userName = selectedUserButton.UserName;
            if (string.IsNullOrEmpty(userName))
            {
                yield break;
            }

            bool success = PrepareProtocol(userName);
            if (!success)
            {
                yield break;
            }
        }

        // The session is set from the stored session and element numbers before its elements are
        // read.
        SetSession(BGCScience.SessionNumber, ElementNumber);
        // One name is yielded per element, in order, so a dropdown index equals the element's
        // index in the session.
        foreach (var element in currentSession.sessionElements.Select(x => x.Element))
        {
            if (!Enum.TryParse(element.ElementType, out SessionElementType parsedType))
            {
                Debug.LogError($"Unable to parse element type: {element.ElementType} into valid SessionElementType enum. Yielding {element.ElementType} into list.");
                yield return element.ElementType;
                continue;
            }

            string yieldString = parsedType switch
            {
                SessionElementType.Battery => ((BatterySessionElement)element).batteryName,
                _ => element.ElementType
            };
            
            yield return yieldString;
        }
    }
    
    /// <summary>
    /// Offers to resume when a session was left in progress with a valid next element, shown
    /// one-based (SessionNumber 0 appears as Session 1). Otherwise the study starts fresh.
    /// </summary>
    private async Task Launch()
    {
        if (SessionInProgress && nextSessionElementIndex >= 0)
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string resumeHeader, key: "resume-session-header"))
                resumeHeader = "Resume Session";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string formattedBody, key: "resume-session-body-format"))
                formattedBody = "Session {0} was partially-completed.\n\nWould you like to resume now?";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningCancelProceed, resumeHeader, string.Format(formattedBody, SessionNumber + 1), null, ResumeSessionCallback);
        }
        else
        {
            await StartStudy(false);
        }
    }

    /// <summary>
    /// Resuming saves player data after the next element has run; declining does nothing and leaves
    /// the user logged in.
    /// </summary>
    private async Task ResumeSessionCallback(ModalDialog.Response response)
    {
        switch (response)
        {
            case ModalDialog.Response.PositiveButton:
            {
                await StartStudy(true);
                PlayerData.Save();
                break;
            }
            case ModalDialog.Response.NegativeButton:
            {
                break;
            }
            default:
            {
                Debug.LogError($"Unexpected ModalDialog.Response: {response}");
                break;
            }
        }
    }

    /// <summary>
    /// Runs the next protocol element and reacts to the returned status. Parallel protocols go to
    /// the track hub on finish or lockout, and single protocols show a finished dialog or return to
    /// the password check.
    /// </summary>
    private async Task StartStudy(bool resuming)
    {
        ProtocolStatus status = await ExecuteNextElement(resuming);
        switch (status)
        {
            case ProtocolStatus.FinishedSequence:
            {
                Debug.LogError("Received session finished message on start");
                break;
            }
            case ProtocolStatus.AllElementsFinished:
            {
                if (BGCScience.IsParallelProtocol)
                {
                    MenuManager menuManager = UnityEngine.Object.FindAnyObjectByType<MenuManager>();
                    menuManager.SetWindowState(MenuManager.WindowState.TrackHub, ShowPanelMode.Queue);
                    break;
                }

                Debug.Log("Finished");

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string finishedHeader,
                        key: "study-finished-header"))
                    finishedHeader = "Study Finished";

                if (!platformStringInLineLocalizable.TryGetLocalizedText(out string finishedBody,
                        key: "study-finished-body"))
                    finishedBody = "You are finished with the study.";

                ModalDialog.ShowSimpleModal(ModalDialog.Mode.HappyStop, finishedHeader, finishedBody);
                break;
            }
            case ProtocolStatus.Locked:
            {
                if (BGCScience.IsParallelProtocol)
                {
                    MenuManager menuManager = UnityEngine.Object.FindAnyObjectByType<MenuManager>();
                    menuManager.SetWindowState(MenuManager.WindowState.TrackHub, ShowPanelMode.Queue);
                    break;
                }

                // A lockout reached at start goes back through the password check without
                // refreshing the list on cancel.
                await CheckForPasswordAndLoadUser(PlayerData.UserName, refreshUIOnLockout: false);
                break;
            }
            case ProtocolStatus.ReadyToExecute:
                break;
            default:
                {
                    Debug.LogError($"Unexpected ProtocolStatus: {status}");
                    break;
                }
        }
    }

    /// <summary>
    /// Logs in and prepares the protocol, showing a dialog with the given header on either failure.
    /// The header is looked up once and shared by both failure cases.
    /// </summary>
    private bool LoginAndPrepareUser(string userName, string failureHeaderKey = "load-failed-header", string failureHeaderDefault = "Load Failed")
    {
        bool loginSuccess = PlayerData.LogIn(userName, LogManager.ClearAllLogs);

        string failureHeader;
        if (!platformStringInLineLocalizable.TryGetLocalizedText(out failureHeader, key: failureHeaderKey))
            failureHeader = failureHeaderDefault;
        if (!loginSuccess)
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string unableLoadUserMessage,
                    key: "unable-load-user-format"))
                unableLoadUserMessage = "Unable to load user {0}";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, failureHeader, string.Format(unableLoadUserMessage, userName));
            return false;
        }

        if (!PrepareProtocol(userName))
        {
            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string unableLoadProtocolMessage,
                    key: "unable-load-protocol-format"))
                unableLoadProtocolMessage = "Unable to load protocol for user {0}";

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, failureHeader, string.Format(unableLoadProtocolMessage, userName));
            return false;
        }

        return true;
    }

    /// <summary>
    /// The Start button is interactable only with a selection, so selectedUserButton is set here.
    /// Downloads are checked before the password check and again in LoadUser; because a full
    /// download sets AllDownloaded, the second check launches directly.
    /// </summary>
    private async void StartButtonPressed()
    {
        string userName = selectedUserButton.UserName;

        bool success = LoginAndPrepareUser(userName, "load-failed-header", "Load Failed");
        if (!success)
            return;

        // Battery storage is scoped before downloading, so batteries land under this user when
        // they have their own.
        BatterySerialization.SetUser(BGCScience.HasUserBatteries ? userName : null);

        if (!BGCScience.AllDownloaded)
        {
            DownloadRequirements(() => ContinueAfterStart(userName), BGCScience.ServerCode);
        }
        else
        {
            await ContinueAfterStart(userName);
        }
    }

    /// <summary>
    /// Parallel protocols open the track hub without a password check; single protocols go through
    /// the check, with no list refresh on cancel.
    /// </summary>
    private async Task ContinueAfterStart(string userName)
    {
        if (BGCScience.IsParallelProtocol)
        {
            MenuManager menuManager = UnityEngine.Object.FindAnyObjectByType<MenuManager>();
            menuManager.SetWindowState(MenuManager.WindowState.TrackHub, ShowPanelMode.Queue);
            return;
        }

        await CheckForPasswordAndLoadUser(userName);
    }

    /// <summary>
    /// Checks if either a lockout is active or the protocol is locked.
    /// Notes if a lockout is active, even when no passwords exist, a prompt to proceed will always be displayed.
    /// </summary>
    public async Task CheckForPasswordAndLoadUser(string userName, bool refreshUIOnLockout = false)
    {
        var possiblePasswords = new List<string>();
        var lockoutHasLockCallback = false;
        var lockoutMessage = "";
        DateTime? lockoutLockCallback = null;

        // Active lockouts add their password and bypass password, skipping empty ones. Separately,
        // every time-based lockout with an expiration is considered, active or not.
        if (currentLockout != null)
        {
            foreach (var lockoutIdEntry in currentLockout)
            {
                LockoutElement current = lockoutIdEntry.Element;
                if (current == null)
                {
                    Debug.LogError($"Lockout element is null for ID: {lockoutIdEntry.id}");
                    continue;
                }

                if (current.CheckLockout(DateTime.Now, SequenceTimes))
                {
                    var checkPassword = current.GetPassword();
                    if (!string.IsNullOrEmpty(checkPassword))
                    {
                        possiblePasswords.Add(checkPassword);
                    }

                    var bypassPassword = current.GetBypassPassword();
                    if (!string.IsNullOrEmpty(bypassPassword))
                    {
                        possiblePasswords.Add(bypassPassword);
                    }
                }

                if (current.IsTimeBased)
                {
                    var expiration = current.GetLockoutExpiration();
                    if (expiration.HasValue)
                    {
                        // The latest expiration wins and supplies the message: with expirations at
                        // 10:00 and 12:00, the 12:00 lockout's message is used.
                        if (!lockoutLockCallback.HasValue || expiration.Value > lockoutLockCallback.Value)
                        {
                            lockoutHasLockCallback = true;
                            lockoutLockCallback = expiration;
                            lockoutMessage = current.GetLockoutMessage();
                        }
                    }
                }
            }
        }

        // Three outcomes: any password gives a password prompt, a timed lockout without passwords
        // gives an information dialog, and otherwise the user is loaded.
        if (possiblePasswords.Count > 0)
        {
            string message = lockoutHasLockCallback
                ? $"{lockoutMessage}\n\nEnter password to bypass:"
                : "Please enter the password to begin the session.";

            if (statusPanel != null && statusPanel.gameObject.activeSelf)
            {
                statusPanel.gameObject.SetActive(false);
            }

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string lockedHeader,
                    key: "session-locked-header"))
                lockedHeader = "Session Locked";

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string beginHeader,
                    key: "start-session-header"))
                beginHeader = "Start Session";

            // The lockout header and message are used when a timed lockout was found; otherwise
            // the prompt reads as a plain start-session request.
            ModalDialog.ShowInputModal(ModalDialog.Mode.ChoosePositiveNegative, lockoutHasLockCallback ? lockedHeader : beginHeader, message,
                async (response, password) => { await PasswordSubmitted(userName, response, password, refreshUIOnLockout); }, contentType: InputField.ContentType.Password, autoPlayAudio: true);
        }
        else if (lockoutHasLockCallback)
        {
            if (statusPanel != null && statusPanel.gameObject.activeSelf)
            {
                statusPanel.gameObject.SetActive(false);
            }

            if (!platformStringInLineLocalizable.TryGetLocalizedText(out string lockedHeader,
                    key: "session-locked-header"))
                lockedHeader = "Session Locked";

            // Dismissing the dialog rebuilds the list only when the caller asked for it; the user
            // stays logged in either way.
            void CallbackWrapper(ModalDialog.Response _)
            {
                if (refreshUIOnLockout)
                {
                    FocusAcquired();
                }
            }

            ModalDialog.ShowSimpleModal(ModalDialog.Mode.WarningStop, lockedHeader, lockoutMessage, CallbackWrapper);
        }
        else
        {
            await LoadUser(userName);
        }
    }

    /// <summary>
    /// Checks a submitted password against every active lockout, then continues, retries or
    /// cancels. A wrong password re-prompts through the same handler, so a cancel during a retry
    /// behaves like the first cancel.
    /// </summary>
    private async Task PasswordSubmitted(string userName, ModalDialog.Response response, string password, bool refreshUIOnCancel = false)
    {
        switch (response)
        {
            case ModalDialog.Response.PositiveButton:
            {
                bool passwordMatch = false;
                // Input and stored passwords are trimmed and compared ignoring case, so " Abc "
                // matches "abc".
                var normalizedInput = (password ?? string.Empty).Trim();

                if (currentLockout != null)
                {
                    foreach (var lockoutIdEntry in currentLockout)
                    {
                        LockoutElement current = lockoutIdEntry.Element;
                        if (current == null)
                            continue;

                        bool lockoutActive = current.CheckLockout(DateTime.Now, SequenceTimes);

                        if (lockoutActive)
                        {
                            var currentPass = current.GetPassword();
                            // A normal password acknowledges its lockout and a bypass password
                            // clears it. Every active lockout is checked, so one entry can satisfy
                            // several lockouts that share a password.
                            if (!string.IsNullOrEmpty(currentPass) && string.Equals(normalizedInput, currentPass.Trim(), StringComparison.OrdinalIgnoreCase))
                            {
                                current.Acknowledge();
                                passwordMatch = true;
                            }
                            else
                            {
                                var bypassPass = current.GetBypassPassword();
                                if (!string.IsNullOrEmpty(bypassPass) && string.Equals(normalizedInput, bypassPass.Trim(), StringComparison.OrdinalIgnoreCase))
                                {
                                    current.ClearLockout();
                                    passwordMatch = true;
                                }
                            }
                        }
                    }
                }

                if (!passwordMatch)
                {
                    if (!platformStringInLineLocalizable.TryGetLocalizedText(out string wrongPasswordHeader,
                            key: "wrong-password-header"))
                        wrongPasswordHeader = "Wrong Password";

                    if (!platformStringInLineLocalizable.TryGetLocalizedText(out string enterPasswordMessage,
                            key: "enter-password-begin-session"))
                        enterPasswordMessage = "Please enter the password to begin the session.";

                    async Task RetryCallback(ModalDialog.Response innerResponse, string innerPassword)
                    {
                        await PasswordSubmitted(userName, innerResponse, innerPassword, refreshUIOnCancel);
                    }

                    ModalDialog.ShowInputModal(ModalDialog.Mode.ChoosePositiveNegative, wrongPasswordHeader, enterPasswordMessage, RetryCallback, contentType: InputField.ContentType.Password,
                        autoPlayAudio: true);
                    return;
                }

                // Saves the acknowledgements and cleared lockouts before deciding what happens
                // next.
                PlayerData.Save();

                var lockoutElement = currentLockout;
                // If the lockout still reports Locked, the check runs again so remaining passwords
                // or the timed message are shown.
                bool stillLocked = lockoutElement != null && lockoutElement.CheckStatus() == ProtocolStatus.Locked;

                if (stillLocked)
                {
                    await CheckForPasswordAndLoadUser(userName, refreshUIOnLockout: refreshUIOnCancel);
                }
                else
                {
                    if (currentLockout != null)
                    {
                        // Moves the protocol past the satisfied lockout before loading the user.
                        AdvanceSequence(true);
                    }

                    await LoadUser(userName);
                }

                break;
            }
            case ModalDialog.Response.NegativeButton:
            {
                if (refreshUIOnCancel)
                {
                    FocusAcquired();
                }
                break;
            }
            default:
            {
                Debug.LogError($"Unexpected ModalDialog.Response: {response}");
                break;
            }
        }
    }

    /// <summary>
    /// Validates the entered session number and moves the selected user to the first element of
    /// that session. Login happens before validation because BGCScience.SessionCount is read from
    /// the logged-in user.
    /// </summary>
    private void EditSessionSubmitted(ModalDialog.Response response, string newSessionCountInput)
    {
        PlayerData.LogIn(selectedUserButton.UserName, LogManager.ClearAllLogs);

        // A failed parse leaves 0, so empty input is rejected separately below, and input
        // containing a minus sign is also rejected.
        int.TryParse(newSessionCountInput, out int newSessionCount);

        switch (response)
        {
            case ModalDialog.Response.PositiveButton:
            {
                // Valid numbers run from 0 to SessionCount - 1. With SessionCount 5, the values 0
                // to 4 are accepted, 5 is rejected, and the retry prompt reads "between 0 and 4".
                if (newSessionCount >= BGCScience.SessionCount || newSessionCount < 0 ||
                string.IsNullOrEmpty(newSessionCountInput) || newSessionCountInput.Contains("-"))
                {
                    if (!platformStringInLineLocalizable.TryGetLocalizedText(out string invalidHeader,
                            key: "invalid-session-number-header"))
                        invalidHeader = "Invalid Session Number";

                    if (!platformStringInLineLocalizable.TryGetLocalizedText(out string invalidMessage,
                            key: "invalid-session-number-format"))
                        invalidMessage = "Please enter a number between 0 and {0}.";

                    ModalDialog.ShowInputModal(
                        ModalDialog.Mode.ChoosePositiveNegative,
                        invalidHeader,
                        string.Format(invalidMessage, (BGCScience.SessionCount - 1)),
                        EditSessionSubmitted, contentType: InputField.ContentType.IntegerNumber);
                }
                else
                {
                    if (!PrepareProtocol(selectedUserButton.UserName))
                        return;

                    // Session numbers are converted to a sequence index; a negative result means
                    // the session could not be found, and nothing is changed.
                    int sequenceIndex = ProtocolManager.GetSequenceIndexForSession(newSessionCount);
                    if (sequenceIndex < 0)
                    {
                        Debug.LogError($"EditSessionSubmitted: Could not resolve session {newSessionCount} to a sequence index.");
                        return;
                    }

                    ProtocolManager.TryUpdateProtocol(BGCScience.ProtocolSet, BGCScience.ProtocolKey, sequenceIndex, 0);

                    PlayerData.Save();
                    // Updates the button's displayed session after the new position is saved.
                    selectedUserButton.changeSessionValue(newSessionCount);
                }

                break;
            }
            case ModalDialog.Response.NegativeButton:
            {
                break;
            }
            default:
            {
                Debug.LogError($"Unexpected ModalDialog.Response: {response}");
                break;
            }
        }
    }

    /// <summary>
    /// Applies the element chosen in the dropdown to the current session. The element count comes
    /// from the session EditSessionElementNumber loaded, and dropdown indices map directly to
    /// element indices.
    /// </summary>
    private void EditSessionElementSubmitted(ModalDialog.Response response, int selectionIndex)
    {
        PlayerData.LogIn(selectedUserButton.UserName, LogManager.ClearAllLogs);
        int numberOfElementsInSession = ProtocolManager.currentSession.sessionElements.Count;

        switch (response)
        {
            case ModalDialog.Response.PositiveButton:
            {
                if (selectionIndex >= numberOfElementsInSession || selectionIndex < 0)
                {
                    if (!platformStringInLineLocalizable.TryGetLocalizedText(out string invalidHeader,
                            key: "invalid-element-header"))
                        invalidHeader = "Invalid Element";

                    if (!platformStringInLineLocalizable.TryGetLocalizedText(out string invalidMessage,
                            key: "invalid-element-format"))
                        invalidMessage = "The element provided must be a number between 0 and {0}.";

                    // An out-of-range choice re-opens the dropdown, passing true so the names are
                    // built from a freshly prepared protocol when the list is enumerated.
                    ModalDialog.ShowDropdownModal(invalidHeader, string.Format(invalidMessage, numberOfElementsInSession), GetSessionElementNames(true), EditSessionElementSubmitted);
                }
                else
                {
                    // Keeps the current session, found by converting SessionNumber to a sequence
                    // index, and sets the element index to the chosen one.
                    ProtocolManager.TryUpdateProtocol(BGCScience.ProtocolSet, BGCScience.ProtocolKey, ProtocolManager.GetSequenceIndexForSession(BGCScience.SessionNumber), selectionIndex);
                    PlayerData.Save();
                }

                break;
            }
            case ModalDialog.Response.NegativeButton:
            {
                break;
            }
            default:
            {
                Debug.LogError($"Unexpected ModalDialog.Response: {response}");
                break;
            }
        }
    }

    /// <summary>
    /// Session element created by the dry run to stand in for a session's content; its text is
    /// serialized under "Text".
    /// </summary>
    private class DryRunInstructionElement : SessionElement
    {
        private readonly string instructionText;
        public override string ElementType => "DryRunInstruction";

        public DryRunInstructionElement(string text) { instructionText = text; }

        protected override void _PopulateJSONObject(LightJson.JsonObject jsonObject)
        {
            jsonObject.Add("Text", instructionText);
        }

        /// <summary>
        /// Runs a one-stage instructions battery titled "Dry Run" that shows the stored text, using
        /// the MenuManager found in the scene.
        /// </summary>
        public override Task ExecuteElement(bool resuming)
        {
            var battery = new BatteryInfo("Dry Run", new InstructionsStageInfo("Dry Run", instructionText));
            MenuManager menuManager = UnityEngine.Object.FindObjectOfType<MenuManager>();
            return BatteryManager.RunBattery(battery, menuManager);
        }
    }
}
