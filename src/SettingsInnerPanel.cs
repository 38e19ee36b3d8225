using BGC.MonoUtility;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using BGC.Users;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings window, the first one shown at start. Its user tab holds the study's participant
/// list (BGCScienceUserIDMenu: create a participant from a study code, start their next session)
/// and, for the operator and the Admin user the list hides, a name field that logs a user in,
/// creating the user when the name is new, and moves on to the title screen.
/// </summary>
public class SettingsInnerPanel : ModePanel
{
    [SerializeField]
    private InputField userNameField;
    [SerializeField]
    private Button logInButton;
    [SerializeField]
    private BGCScienceUserIDMenu userIDMenu;

    private MenuManager menuManager;
    private StatusPanel statusPanel;

    private void Awake()
    {
        logInButton.onClick.AddListener(LogInPressed);
    }

    public void Initialize(MenuManager menuManager, StatusPanel statusPanel)
    {
        this.menuManager = menuManager;
        this.statusPanel = statusPanel;
        userIDMenu.Initialize(menuManager, statusPanel);
    }

    public override void FocusAcquired()
    {
        userNameField.text = PlayerData.UserName ?? "";
        NavigateToUserSelectTab();
    }

    public override void FocusLost()
    {
        userIDMenu.FocusLost();
    }

    /// <summary>
    /// Shows the user tab with its participant list rebuilt.
    /// </summary>
    public void NavigateToUserSelectTab()
    {
        userIDMenu.SetVisibility(true);
        userIDMenu.FocusAcquired();
    }

    private void LogInPressed()
    {
        string userName = userNameField.text.Trim();
        if (!PlayerData.UserExists(userName) && !PlayerData.AddUser(userName))
        {
            ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info, "Log In", $"\"{userName}\" cannot be a user name.", null);
            return;
        }
        PlayerData.LogIn(userName);
        menuManager.SetWindowState(MenuManager.WindowState.Title);
    }
}
