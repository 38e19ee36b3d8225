/*
 * Drives the title menu. It fills a dropdown with battery names, keeps the selected name in
 * previousBatteryChoice, and uses that name to start a battery run or to open the battery editor.
 * FocusAcquired rebuilds the list and shows the admin buttons only with admin access; the file
 * browser and battery editor buttons work only with total access. The two bracketed entries are
 * placeholders, not batteries: whenever one is chosen, the stored choice becomes an empty string
 * and Start is disabled. The navigation buttons hand off to the MenuManager passed to Initialize,
 * so Initialize must run before any of them is pressed.
 */
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using BGC.Utility.FileBrowser;
using BGC.Users;
using Serialization;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleScreenUI : ModePanel
{
    [Header("Title Screen Elements")]
    [SerializeField]
    private Text titleText;

    [SerializeField]
    private Button manageButton;
    [SerializeField]
    private Button reportsButton;

    [SerializeField]
    private Button settingsButton;
    [SerializeField]
    private Button startBatteryButton;
    [SerializeField]
    private Button modifyBatteryButton;
    [SerializeField]
    private Button fileBrowserButton;

    [SerializeField]
    private Text userName;

    [SerializeField]
    private Dropdown batteryDropdown;

    [SerializeField]
    private Button quitButton;

    MenuManager menuManager;

    List<string> batteries = new List<string>();
    const string noBatteryString = "<<No Battery>>";
    const string newBatteryString = "<<New Battery>>";
    private string previousBatteryChoice;

    const string TITLE = "P.A.R.T.";

    private void Awake()
    {
        titleText.text = TITLE;

        FileBrowser.ReturnToScene = "TaskScene";

        manageButton.onClick.AddListener(() =>
        {
            menuManager.PushWindowState(MenuManager.WindowState.Manage);
        });

        reportsButton.onClick.AddListener(() =>
        {
            menuManager.PushWindowState(MenuManager.WindowState.ViewReports);
        });

        // Settings replaces the current window state, while Manage and Reports push a new one.
        settingsButton.onClick.AddListener(()=>
        {
            menuManager.SetWindowState(MenuManager.WindowState.Settings);
        });

        modifyBatteryButton.onClick.AddListener(() =>
        {
            // When the New Battery entry is selected the stored choice is empty, so the editor
            // receives an empty name.
            menuManager.PushBatteryToEditor(previousBatteryChoice);
        });

        startBatteryButton.onClick.AddListener(StartButtonPressed);

        fileBrowserButton.onClick.AddListener(FilesButtonPressed);

        batteryDropdown.onValueChanged.AddListener(BatteryChoiceChanged);

        quitButton.onClick.AddListener(QuitPressed);
        quitButton.gameObject.SetActive(true);
    }


    public void Initialize(MenuManager menuManager)
    {
        this.menuManager = menuManager;
    }

    private void BatteryChoiceChanged(int index)
    {
        // An index past the end of the list keeps the earlier choice, and the check below only
        // re-tests it.
        if (index < batteries.Count)
        {
            previousBatteryChoice = batteries[index];
        }

        if (previousBatteryChoice == newBatteryString || previousBatteryChoice == noBatteryString)
        {
            previousBatteryChoice = "";
            startBatteryButton.interactable = false;
        }
        else
        {
            startBatteryButton.interactable = true;
        }
    }

    private void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            QuitPressed();
        }
    }

    private void QuitPressed()
    {
        ModalDialog.ShowSimpleModal(ModalDialog.Mode.YesNo, "Quit?", "Are you sure you want to quit?", response =>
        {
            switch (response)
            {
                case ModalDialog.Response.Yes:
                    Application.Quit();
                    break;

                case ModalDialog.Response.No:
                    break;

                default:
                    Debug.LogError(string.Format("Unexpected ModalDialog.Response: {0}", response));
                    break;
            }
        });
    }

    public void PopulateBatteryList()
    {

        // Admins see every battery plus the New Battery entry. Other users see only the batteries
        // returned as visible.
        if (SettingsMenu.HasAdminAccess){

            batteries = BatterySerialization.GetBatteryNames().ToList();
            batteries.Add(newBatteryString);
        }
        else
        {
            batteries = BatterySerialization.GetVisibleBatteryNames().ToList();
        }




        // This guarantees at least one entry, so batteries[0] below always exists.
        if (batteries.Count == 0)
        {
            batteries.Add(noBatteryString);
        }

        batteryDropdown.ClearOptions();
        batteryDropdown.AddOptions(batteries);
        

        int index = 0;
        // An empty choice means a placeholder was chosen before, so the first entry is taken.
        // Otherwise the earlier name is looked up again. Before any choice is made the field is
        // null, so IndexOf returns -1 and the first entry is used, just as when the earlier
        // battery is no longer listed.
        if (previousBatteryChoice == "")
        {
            previousBatteryChoice = batteries[0];
        }
        else
        {
            index = batteries.IndexOf(previousBatteryChoice);

            if (index < 0)
            {
                index = 0;
                previousBatteryChoice = batteries[0];
            }
        }

        // Setting the value can raise onValueChanged and so call BatteryChoiceChanged. The check
        // below repeats that method's logic, so the Start button ends up in the right state either
        // way.
        batteryDropdown.value = index;
        batteryDropdown.RefreshShownValue();


        if (previousBatteryChoice == newBatteryString || previousBatteryChoice == noBatteryString)
        {
            previousBatteryChoice = "";
            startBatteryButton.interactable = false;
        }
        else
        {
            startBatteryButton.interactable = true;
        }
    }

    public override void FocusAcquired()
    {
        PopulateBatteryList();
        // Player data is saved every time the title screen regains focus.
        PlayerData.Save();

        settingsButton.gameObject.SetActive(SettingsMenu.HasAdminAccess);
        reportsButton.gameObject.SetActive(SettingsMenu.HasAdminAccess);
        manageButton.gameObject.SetActive(SettingsMenu.HasAdminAccess);
        fileBrowserButton.gameObject.SetActive(SettingsMenu.HasAdminAccess);
        modifyBatteryButton.gameObject.SetActive(SettingsMenu.HasAdminAccess);

        // Admins without total access see these two buttons but cannot press them.
        fileBrowserButton.interactable = SettingsMenu.HasTotalAccess;
        modifyBatteryButton.interactable = SettingsMenu.HasTotalAccess;

        userName.text = "User:\n" + PlayerData.UserName;

    }

    public override void FocusLost()
    {
        
    }

    private async void StartButtonPressed()
    {
        // The battery name is handed to eye tracking as the study name before the run starts.
        PARTEyeTracking.StudyName = previousBatteryChoice;
        await BatteryManager.RunBattery(BatterySerialization.GetBattery(previousBatteryChoice), menuManager);
    }

    private void FilesButtonPressed()
    {
        SceneManager.LoadScene("FileBrowser");
    }
}
