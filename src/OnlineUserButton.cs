using System;
using BGC.Users;
using Study;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One participant's entry in the user list (the list's button prefab): the name, the session
/// reached and the lockout or finished state, a select button, and the per-user buttons the list
/// wires itself (delete, edit session, edit element) next to those the entry wires from its
/// callbacks (skip lockout, bypass lockout, dry run).
/// </summary>
public class OnlineUserButton : MonoBehaviour
{
    public Button deleteButton;
    public Button editSessionButton;
    public Button editSessionElementButton;

    [SerializeField] private Button selectButton;
    [SerializeField] private Button skipLockoutButton;
    [SerializeField] private Button bypassLockoutButton;
    [SerializeField] private Button dryRunButton;
    [SerializeField] private TMP_Text nameText;
    [SerializeField] private TMP_Text sessionText;
    [SerializeField] private TMP_Text statusText;
    [SerializeField] private GameObject highlight;

    private UserData userData;

    public string UserName => userData?.UserName;

    /// <summary>
    /// Whether the user's protocol runs parallel tracks, whose sessions are edited per track.
    /// </summary>
    public bool IsParallelProtocol { get; private set; }

    /// <summary>
    /// Shows the user and wires the entry's buttons. The entry is named after the user, so each
    /// entry of the list can be found by name.
    /// </summary>
    public void Initialize(UserData userData, Action<OnlineUserButton> selected, Action<UserData> skipLockout,
        Action<UserData> bypassLockout, Action<UserData> dryRun)
    {
        this.userData = userData;
        gameObject.name = userData.UserName;
        IsParallelProtocol = userData.GetIsParallelProtocol();
        nameText.text = userData.UserName;
        changeSessionValue(userData.GetSessionNumber());

        bool finished = userData.GetStudyFinished();
        bool locked = !finished && userData.GetLockoutExpiration() > DateTime.Now;
        statusText.text = finished ? "Study finished" : locked ? $"Locked until {userData.GetLockoutExpiration():g}" : "Ready";

        selectButton.onClick.AddListener(() => selected(this));
        skipLockoutButton.onClick.AddListener(() => skipLockout(userData));
        bypassLockoutButton.onClick.AddListener(() => bypassLockout(userData));
        dryRunButton.onClick.AddListener(() => dryRun(userData));
        skipLockoutButton.gameObject.SetActive(locked);
        bypassLockoutButton.gameObject.SetActive(locked && userData.GetLockoutHasBypassPassword());
        dryRunButton.gameObject.SetActive(!finished);
        editSessionButton.gameObject.SetActive(false);
        editSessionElementButton.gameObject.SetActive(false);
        SetHighlighted(false);
    }

    public void SetHighlighted(bool highlighted)
    {
        highlight.SetActive(highlighted);
    }

    public void DeleteButtonVisibility(bool visible)
    {
        deleteButton.gameObject.SetActive(visible);
    }

    /// <summary>
    /// Shows the session the user runs next; sessionNumber counts from 0.
    /// </summary>
    public void changeSessionValue(int sessionNumber)
    {
        sessionText.text = $"Session {sessionNumber + 1} of {userData.GetTotalSessions()}";
    }
}
