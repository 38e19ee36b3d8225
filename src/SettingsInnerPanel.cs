using BGC.MonoUtility;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using BGC.Users;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings window, the first one shown at start. Its user tab logs a user in, creating the
/// user when the name is new, and moves on to the title screen.
/// </summary>
public class SettingsInnerPanel : ModePanel
{
    [SerializeField]
    private InputField userNameField;
    [SerializeField]
    private Button logInButton;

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
    }

    public override void FocusAcquired()
    {
        userNameField.text = PlayerData.UserName ?? "";
    }

    public override void FocusLost()
    {
    }

    /// <summary>
    /// Shows the user tab: the window's only tab, so it is in view already.
    /// </summary>
    public void NavigateToUserSelectTab()
    {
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
