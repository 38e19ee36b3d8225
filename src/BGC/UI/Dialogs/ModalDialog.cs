using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace BGC.UI.Dialogs;

/// <summary>
/// The app's one modal dialog: a title, a body, an optional text field or drop-down, and up to
/// three buttons, each named by its caption ("Yes", "No", "OK", "Cancel", ...). Clicking a button
/// hides the dialog, then calls the caller back with that button's Response. The menu calls
/// Initialize on its instance once; the static Show methods then use it. Showing a dialog while one
/// is open replaces it, and the first one is never called back.
/// </summary>
public class ModalDialog : MonoBehaviour
{
    /// <summary>
    /// The buttons a dialog offers. The spellings that share a value are the same buttons.
    /// </summary>
    public enum Mode
    {
        /// <summary>One "OK" button.</summary>
        OK,
        OkOnly = OK,
        Info = OK,
        Error = OK,
        ALERT = OK,
        WarningStop = OK,
        HappyStop = OK,

        /// <summary>"Yes", then "No".</summary>
        YesNo,
        YES_NO = YesNo,
        YESNO = YesNo,

        /// <summary>"No", then "Yes".</summary>
        NoYes,

        /// <summary>"OK", then "Cancel".</summary>
        OkCancel,
        PASSWORD = OkCancel,
        ChoosePositiveNegative = OkCancel,
        WarningStopCancel = OkCancel,
        TwoButton = OkCancel,

        /// <summary>"Cancel", then "Proceed".</summary>
        WarningCancelProceed
    }

    /// <summary>
    /// The button the user clicked. Every accepting button (Yes, OK, Proceed, the first custom
    /// button) is Button1, every refusing one (No, Cancel) Button2; the spellings that share a value
    /// are the same answer.
    /// </summary>
    public enum Response
    {
        Button1,
        Button2,
        Button3,
        Yes = Button1,
        YES = Button1,
        OK = Button1,
        Ok = Button1,
        PositiveButton = Button1,
        CUSTOM_BUTTON_1 = Button1,
        No = Button2,
        NO = Button2,
        Cancel = Button2,
        NegativeButton = Button2
    }

    private static ModalDialog instance;

    private Text titleText;
    private Text bodyText;
    private InputField inputField;
    private Dropdown dropdown;
    private readonly List<Button> buttons = new List<Button>();
    private readonly List<Response> buttonResponses = new List<Response>();
    private Action<Response> onResponse;

    /// <summary>
    /// Builds the dialog's parts, makes this the dialog the static methods show, and hides it.
    /// </summary>
    public void Initialize()
    {
        instance = this;
        if (titleText == null)
        {
            titleText = AddPart<Text>("Title");
            bodyText = AddPart<Text>("Body");
            inputField = AddPart<InputField>("Input");
            dropdown = AddPart<Dropdown>("Dropdown");
            for (int i = 0; i < 3; i++)
            {
                Button button = AddPart<Button>("Button");
                AddPart<Text>("Text", button.transform);
                int index = i;
                button.onClick.AddListener(() => ButtonClicked(index));
                buttons.Add(button);
                buttonResponses.Add(Response.Button1 + i);
            }
        }
        gameObject.SetActive(false);
    }

    private T AddPart<T>(string partName, Transform parent = null) where T : Component
    {
        GameObject part = new GameObject(partName);
        part.transform.SetParent(parent ?? transform, false);
        return part.AddComponent<T>();
    }

    /// <summary>
    /// Shows a message with the mode's buttons; callback, then asyncCallback, get the answer.
    /// </summary>
    public static void ShowSimpleModal(Mode mode, string title, string body, Action<Response> callback = null, Func<Response, Task> asyncCallback = null)
    {
        Show(title, body, ButtonsOf(mode), response =>
        {
            callback?.Invoke(response);
            RunAsync(asyncCallback?.Invoke(response));
        });
    }

    /// <summary>
    /// Shows a message with up to three buttons captioned by the caller (Button1 to Button3); a
    /// null or empty caption leaves its button out.
    /// </summary>
    public static void ShowCustomSimpleModal(string title, string body, string button1, string button2, string button3, Action<Response> callback)
    {
        var choices = new[] { (button1, Response.Button1), (button2, Response.Button2), (button3, Response.Button3) }
            .Where(choice => !string.IsNullOrEmpty(choice.Item1));
        Show(title, body, choices, callback);
    }

    /// <summary>
    /// Shows a message with an empty text field and the mode's buttons; the callbacks get the answer
    /// and the text typed. No prompt is spoken here, so autoPlayAudio changes nothing.
    /// </summary>
    public static void ShowInputModal(Mode mode, string title, string body, Action<Response, string> callback,
        Func<Response, string, Task> asyncCallback = null, InputField.ContentType contentType = InputField.ContentType.Standard,
        bool autoPlayAudio = false)
    {
        if (!Show(title, body, ButtonsOf(mode), response =>
        {
            string input = instance.inputField.text;
            callback?.Invoke(response, input);
            RunAsync(asyncCallback?.Invoke(response, input));
        }))
        {
            return;
        }
        instance.inputField.contentType = contentType;
        instance.inputField.text = "";
        instance.inputField.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows a message with an empty text field and the mode's buttons; asyncCallback gets the
    /// answer and the text typed.
    /// </summary>
    public static void ShowInputModal(Mode mode, string title, string body, Func<Response, string, Task> asyncCallback,
        InputField.ContentType contentType = InputField.ContentType.Standard, bool autoPlayAudio = false)
    {
        ShowInputModal(mode, title, body, null, asyncCallback, contentType, autoPlayAudio);
    }

    /// <summary>
    /// Shows a message with a drop-down of the options, currentItemsIndex chosen, and "OK" and
    /// "Cancel"; callback, then asyncCallback, get the answer and the index chosen. Nothing is typed
    /// in a drop-down, so contentType changes nothing.
    /// </summary>
    public static void ShowDropdownModal(string title, string body, IEnumerable<string> options, Action<Response, int> callback,
        Func<Response, int, Task> asyncCallback = null, InputField.ContentType contentType = InputField.ContentType.Standard,
        int currentItemsIndex = 0)
    {
        if (!Show(title, body, ButtonsOf(Mode.OkCancel), response =>
        {
            int index = instance.dropdown.value;
            callback?.Invoke(response, index);
            RunAsync(asyncCallback?.Invoke(response, index));
        }))
        {
            return;
        }
        instance.dropdown.ClearOptions();
        instance.dropdown.AddOptions(options.ToList());
        instance.dropdown.value = currentItemsIndex;
        instance.dropdown.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the open dialog without calling it back.
    /// </summary>
    public static void CloseCurrentModal()
    {
        if (instance != null)
        {
            instance.onResponse = null;
            instance.gameObject.SetActive(false);
        }
    }

    private static IEnumerable<(string, Response)> ButtonsOf(Mode mode)
    {
        switch (mode)
        {
            case Mode.YesNo:
                return new[] { ("Yes", Response.Yes), ("No", Response.No) };
            case Mode.NoYes:
                return new[] { ("No", Response.No), ("Yes", Response.Yes) };
            case Mode.OkCancel:
                return new[] { ("OK", Response.OK), ("Cancel", Response.Cancel) };
            case Mode.WarningCancelProceed:
                return new[] { ("Cancel", Response.Cancel), ("Proceed", Response.PositiveButton) };
            default:
                return new[] { ("OK", Response.OK) };
        }
    }

    /// <summary>
    /// Fills and shows the dialog with only the given buttons; false, after logging the message,
    /// when no dialog was initialized.
    /// </summary>
    private static bool Show(string title, string body, IEnumerable<(string caption, Response response)> choices, Action<Response> callback)
    {
        if (instance == null)
        {
            Debug.LogError($"No modal dialog to show \"{title}\": {body}");
            return false;
        }
        instance.titleText.text = title;
        instance.bodyText.text = body;
        instance.inputField.gameObject.SetActive(false);
        instance.dropdown.gameObject.SetActive(false);
        var shown = choices.ToList();
        for (int i = 0; i < instance.buttons.Count; i++)
        {
            Button button = instance.buttons[i];
            button.gameObject.SetActive(i < shown.Count);
            if (i < shown.Count)
            {
                button.name = shown[i].caption;
                button.GetComponentInChildren<Text>(true).text = shown[i].caption;
                instance.buttonResponses[i] = shown[i].response;
            }
        }
        instance.onResponse = callback;
        instance.gameObject.SetActive(true);
        instance.transform.SetAsLastSibling();
        return true;
    }

    private void ButtonClicked(int index)
    {
        Action<Response> callback = onResponse;
        onResponse = null;
        gameObject.SetActive(false);
        callback?.Invoke(buttonResponses[index]);
    }

    /// <summary>
    /// Lets an async callback run on; its failure is logged.
    /// </summary>
    private static void RunAsync(Task task)
    {
        task?.ContinueWith(t => Debug.LogException(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
    }
}
