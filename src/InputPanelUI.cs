/*
 * Builds a form for an input stage and keeps the entered values in a shared runtime context.
 * StartInput clears the widget area, adds the body text, then adds one labeled row per element
 * with a toggle or text field chosen by the element's type, and seeds the context with a default
 * for each supported type. Widget callbacks write parsed values back under the element's key.
 * Continue reads every key back, logs the values as JSON and advances the battery. StartInput must
 * run before any callback or Continue, since it sets inputElements and runtimeContext. FocusLost
 * clears the context again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BGC.Parameters;
using BGC.Parameters.View;
using BGC.Scripting;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using BGC.Users;
using BGC.Utility;
using LightJson;
using System.Linq;
using Stimuli;

public class InputPanelUI : ModePanel
{
    [Header("Engine References")]
    [SerializeField]
    private WidgetFactory widgetFactory;

    [Header("Input UI Elements")]
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private GameObject widgetArea;
    [SerializeField]
    private Button quitButton;
    [SerializeField]
    private Button continueButton;

    private GlobalRuntimeContext runtimeContext = null;
    private List<InputStageElement> inputElements;
    /// <summary>
    /// Epoch timestamp taken when the form is shown; it is logged as the start time of the results.
    /// </summary>
    private double startTime;

    void Awake()
    {
        quitButton.onClick.AddListener(QuitButtonPressed);
        continueButton.onClick.AddListener(ContinueButtonPressed);

        // While the global data is locked, the quit button is hidden, so this panel offers no way
        // to leave the battery.
        if(PlayerData.GlobalData.IsLocked)
        {
            quitButton.gameObject.SetActive(false);
        }
    }

    public void StartInput(InputStageInfo inputStageInfo, GlobalRuntimeContext runtimeContext)
    {
        // Parameters are initialized first so that the header, body and element list read below
        // reflect the runtime context.
        inputStageInfo.InitializeParameters(runtimeContext);
        titleText.text = inputStageInfo.HeaderText;
        inputElements = inputStageInfo.Elements;
        this.runtimeContext = runtimeContext;

        // Destroy takes effect at the end of the frame, so the old widgets are removed only after
        // the new ones have been added.
        foreach (Transform child in widgetArea.transform)
        {
            Destroy(child.gameObject);
        }

        CreateExplanation(inputStageInfo.BodyText);
        CreateInputWidgets(inputElements);

        continueButton.interactable = true;
        startTime = Epoch.Time;
    }

    /// <summary>
    /// The explanation label goes in its own expanding container, followed by an empty container
    /// that takes up the remaining space, so the input rows added afterwards sit below that filler.
    /// </summary>
    private void CreateExplanation(string explanation)
    {
        GameObject containerWidget;

        containerWidget = widgetFactory.GetContainerWidget((WidgetFactory.RectSize.Expand | WidgetFactory.RectSize.ForceExpand) | WidgetFactory.ContainerConfig.VerticalLayoutGroup, WidgetFactory.ListLayoutGroupChildAlignment.Middle, widgetArea);
        widgetFactory.CreateLabelWidget(containerWidget, explanation, alignment: TextAnchor.MiddleCenter);

        //fill the remaining space
        containerWidget = widgetFactory.GetContainerWidget((WidgetFactory.RectSize.FillRemaining | WidgetFactory.RectSize.ForceExpand) | WidgetFactory.ContainerConfig.VerticalLayoutGroup, WidgetFactory.ListLayoutGroupChildAlignment.Middle, widgetArea);
    }

    private void CreateInputWidgets(List<InputStageElement> inputElements)
    {
        foreach (int index in Enumerable.Range(0, inputElements.Count))
        {
            var element = inputElements[index];

            var containerWidget = widgetFactory.GetContainerWidget((WidgetFactory.RectSize.ForceExpand | WidgetFactory.RectSize.Expand) | WidgetFactory.ContainerConfig.HorizontalLayoutGroup, WidgetFactory.ListLayoutGroupChildAlignment.Lower, widgetArea);
            widgetFactory.CreateLabelWidget(containerWidget, element.LabelText + ":", alignment: TextAnchor.MiddleRight);

            // Each callback carries the element's position, and OnEndEdit and OnValueChanged use
            // it to look the element up in inputElements.
            int tempIndex = index;
            if (element.type == typeof(bool))
            {
                widgetFactory.CreateToggleWidget(containerWidget, false, onValueChanged: (bool b) => OnValueChanged(b, tempIndex));
                // Seeding a default means Continue finds a value for this key even if the widget
                // is never touched.
                runtimeContext.AddOrSetValue(element.Key, typeof(bool), false);
            }
            else if(element.type == typeof(double))
            {
                widgetFactory.CreateInputFieldWidget(containerWidget, (double)0, onEndEdit: (string s) => OnEndEdit(s, tempIndex), contentType: InputField.ContentType.DecimalNumber);
                runtimeContext.AddOrSetValue(element.Key, typeof(double), (double)0);
            }
            else if(element.type == typeof(int))
            {
                widgetFactory.CreateInputFieldWidget(containerWidget, (int)0, onEndEdit: (string s) => OnEndEdit(s, tempIndex), contentType: InputField.ContentType.IntegerNumber);
                runtimeContext.AddOrSetValue(element.Key, typeof(int), (int)0);
            }
            else if(element.type == typeof(string))
            {
                widgetFactory.CreateInputFieldWidget(containerWidget, "", onEndEdit: (string s) => OnEndEdit(s, tempIndex), contentType: InputField.ContentType.Alphanumeric);
                runtimeContext.AddOrSetValue(element.Key, typeof(string), "");
            }
            else if(element.type == typeof(List<double>))
            {
                // No content type is set here, so commas can be typed, and OnEndEdit splits the
                // text on them.
                widgetFactory.CreateInputFieldWidget(containerWidget, "", onEndEdit: (string s) => OnEndEdit(s, tempIndex));
                // This seeds an empty list; a successful edit replaces it with the entered values.
                runtimeContext.AddOrSetValue(element.Key, typeof(List<double>), new List<double>());
            }
            else if(element.type == typeof(List<BGC.Audio.Visualization.PlotPoint>))
            {
                // Plot point lists and any other types get a label but no widget and no seeded
                // value.
                Debug.LogError($"Unexpected Type: {element.type}");
            }
            else
            {
                Debug.LogError($"Unimplemented Type: {element.type}");
            }
        }
    }

    /// <summary>
    /// Runs when a text field finishes editing and converts the text according to the element's
    /// declared type. A double or int that fails to parse is ignored, which leaves the previous
    /// value, the seeded 0 until a valid entry is made.
    /// </summary>
    private void OnEndEdit(string input, int index)
    {
        //If the element type was a double
        if(inputElements[index].type == typeof(double))
        {
            if(double.TryParse(input, out double result))
            {
                runtimeContext.AddOrSetValue(inputElements[index].Key, typeof(double), result);
            }
            else
            {
                //User input could not be parsed to double     
            }
        }
        //If the element type was an int
        else if(inputElements[index].type == typeof(int) )
        {
            if(int.TryParse(input, out int result))
            {
                runtimeContext.AddOrSetValue(inputElements[index].Key, typeof(int), result);
            }
            else
            {
                //User input could not be parsed to int 
            }
        }
        else if (inputElements[index].type == typeof(string))
        {
            runtimeContext.AddOrSetValue(inputElements[index].Key, typeof(string), input);
        }
        else if (inputElements[index].type == typeof(List<double>))
        {
            // The text is split on commas; if any part is empty or non-numeric, the previous value
            // is kept.
            if (input.Split(',').All(part => double.TryParse(part, out _)))
            {
                // Example: "3, 4" gives [3, 4], because parsing accepts spaces around a number. An
                // empty field splits into a single empty part, which fails, so the previous list
                // is kept.
                runtimeContext.AddOrSetValue(inputElements[index].Key, typeof(List<double>), input.Split(',').Select(double.Parse).ToList());
            }
        }
        else
        {
            Debug.LogError($"Unsupported inputElementType: {inputElements[index].type}");
        }
    }

    /// <summary>
    /// Toggle changes are stored as soon as they happen, with no parsing needed.
    /// </summary>
    private void OnValueChanged(bool b, int index)
    {
        runtimeContext.AddOrSetValue(inputElements[index].Key, typeof(bool), b);
    }

    private void QuitButtonPressed()
    {
        //Popup a quit confirmation dialog, quit if the user selects yes, in either case return to the battery
        ModalDialog.ShowSimpleModal(ModalDialog.Mode.OkCancel, "Confirm Quit", "Are you sure you want to quit this battery?", (ModalDialog.Response response) =>
        {
            switch(response)
            {
                case ModalDialog.Response.OK:
                    // OK aborts the battery through BatteryManager, and Cancel leaves the panel as
                    // it was.
                    BatteryManager.AbortBattery(true);
                    break;
                case ModalDialog.Response.Cancel:
                    //dummy do nothing
                    break;
                default:
                    Debug.LogError($"Unexpected ModalDialog.Response: {response}");
                    break;
            }
        });
    }


    private void ContinueButtonPressed()
    {
        //Ensure continue cannot be pressed multiple times
        continueButton.interactable = false;

        // Each key's current value is written as a string, and lists of doubles are joined with
        // commas, so [3, 4] is logged as "3,4".
        JsonObject inputResults = new JsonObject();
        foreach(InputStageElement element in inputElements)
        {
            object rawValue = runtimeContext.GetRawValue(element.Key);
            inputResults.Add(element.Key, rawValue is List<double> listValue ? string.Join(",", listValue) : rawValue.ToString());
        }
        
        // The log entry is named after the displayed title and timed from when StartInput ran.
        LogManager.GetBatteryLog().LogJsonObject("Input", startTime, new JsonObject
        {
            {"Name", titleText.text},
            {"Input", inputResults}
        });
        
        BatteryManager.AdvanceBatteryStage();
    }

    public override void FocusAcquired()
    {
        //do nothing intentionally
    }

    public override void FocusLost()
    {
        // Once focus is lost the panel holds no context, so StartInput must run again before its
        // widgets or buttons can store values.
        runtimeContext = null;
    }
}
