using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BGC.Parameters;
using BGC.Parameters.View;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using LightJson;
using Serialization;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Battery editor: the battery's name and description, and its stages in order. A stage is added
/// from the stage picker's choices that a battery may hold, removed, edited through its fields,
/// or run alone as a test battery. Save writes the battery's file; Back leaves unsaved edits.
/// </summary>
public class BatteryCustomizationUI : ModePanel
{
    [Header("Engine References")]
    [SerializeField]
    private WidgetFactory widgetFactory;

    [Header("Battery UI Elements")]
    [SerializeField]
    private GameObject batteryArea;
    [SerializeField]
    private Dropdown stageDropdown;
    [SerializeField]
    private GameObject stageArea;
    [SerializeField]
    private Dropdown stageTypeDropdown;
    [SerializeField]
    private Button addStageButton;
    [SerializeField]
    private Button removeStageButton;
    [SerializeField]
    private Button testStageButton;
    [SerializeField]
    private Button saveButton;
    [SerializeField]
    private Button backButton;

    static readonly PropertyInfo StageProperty = typeof(CreateNewBatteryStageInfo).GetProperty("Stage");

    /// <summary>
    /// The picker's stage types that a battery file may hold, in the picker's order.
    /// </summary>
    static readonly List<Type> StageTypes = StageProperty.GetCustomAttributes<AppendSelectionAttribute>()
        .SelectMany(x => x.types)
        .Intersect(typeof(BatteryInfo).GetProperty(nameof(BatteryInfo.Stages)).GetListAdditionTypes())
        .ToList();

    MenuManager menuManager;
    BatteryInfo battery;
    readonly CreateNewBatteryStageInfo stagePicker = new CreateNewBatteryStageInfo();

    void Awake()
    {
        stageTypeDropdown.AddOptions(StageTypes.Select(x => x.GetCustomAttribute<PropertyChoiceTitleAttribute>()?.title ?? x.Name).ToList());
        stageDropdown.onValueChanged.AddListener(index => ShowSelectedStage());
        addStageButton.onClick.AddListener(AddStagePressed);
        removeStageButton.onClick.AddListener(RemoveStagePressed);
        testStageButton.onClick.AddListener(TestStagePressed);
        saveButton.onClick.AddListener(SavePressed);
        backButton.onClick.AddListener(() => menuManager.PopWindowState());
    }

    public void Initialize(MenuManager menuManager)
    {
        this.menuManager = menuManager;
    }

    /// <summary>
    /// Edits a copy of the named battery; a name with no battery ("" for a new one) starts an
    /// empty battery.
    /// </summary>
    public void FillSelectedBattery(string batteryName)
    {
        battery = BatterySerialization.GetBattery(batteryName)?.Clone();
        if (battery == null)
        {
            battery = new BatteryInfo();
            battery.InitializeProperties();
        }
        ClearArea(batteryArea);
        widgetFactory.CreatePropertyWidgets(battery, batteryArea);
        ShowStages(0);
    }

    BatteryStageInfo SelectedStage => battery.Stages.Count > 0 ? battery.Stages[stageDropdown.value] : null;

    string StageLine(int index) => $"{index + 1}. {battery.Stages[index].DisplayStageTypeText}: {battery.Stages[index].DisplayText}";

    void ShowStages(int selected)
    {
        stageDropdown.ClearOptions();
        stageDropdown.AddOptions(Enumerable.Range(0, battery.Stages.Count).Select(StageLine).ToList());
        stageDropdown.SetValueWithoutNotify(Math.Clamp(selected, 0, Math.Max(0, battery.Stages.Count - 1)));
        stageDropdown.RefreshShownValue();
        ShowSelectedStage();
    }

    void ShowSelectedStage()
    {
        ClearArea(stageArea);
        BatteryStageInfo stage = SelectedStage;
        if (stage != null)
        {
            // A changed field may change the stage's line in the list.
            widgetFactory.CreatePropertyWidgets(stage, stageArea, () =>
            {
                stageDropdown.options[stageDropdown.value].text = StageLine(stageDropdown.value);
                stageDropdown.RefreshShownValue();
            });
        }
        removeStageButton.interactable = stage != null;
        testStageButton.interactable = stage != null && stage.IsTestable;
    }

    void AddStagePressed()
    {
        stagePicker.DeserializeInternalPropertyGroup(StageProperty,
            new JsonObject { [PropertyGroupExtensions.TypeKey] = StageTypes[stageTypeDropdown.value].GetSelectionSerializationName() });
        battery.Stages.Add(stagePicker.Stage);
        ShowStages(battery.Stages.Count - 1);
    }

    void RemoveStagePressed()
    {
        int index = stageDropdown.value;
        battery.Stages.RemoveAt(index);
        ShowStages(index);
    }

    /// <summary>
    /// Runs a copy of the stage, so the run leaves the edited stage as it was.
    /// </summary>
    async void TestStagePressed()
    {
        await BatteryManager.RunTestBatteryStage(new[] { SelectedStage.Clone() }, menuManager);
    }

    void SavePressed()
    {
        if (BatterySerialization.SaveBattery(battery))
        {
            ModalDialog.ShowSimpleModal(ModalDialog.Mode.OK, "Battery Saved", $"The battery \"{battery.Name}\" has been saved.");
        }
    }

    void ClearArea(GameObject area)
    {
        foreach (Transform child in area.transform)
        {
            Destroy(child.gameObject);
        }
    }

    public override void FocusAcquired()
    {
    }

    public override void FocusLost()
    {
    }
}
