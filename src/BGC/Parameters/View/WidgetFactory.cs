using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BGC.Parameters.View;

/// <summary>
/// Builds the widgets of the parameter screens under a parent: layout containers, labels, toggles
/// and text fields, and the rows that edit a property group's fields. A container is named by its
/// kind and its place among the parent's children ("Vertical0", "Horizontal2"); the widgets in it
/// are named "Label", "Toggle", "Input" and "Dropdown".
/// </summary>
public class WidgetFactory : MonoBehaviour
{
    /// <summary>
    /// A container's layout, combined with its RectSize flags.
    /// </summary>
    [Flags]
    public enum ContainerConfig
    {
        VerticalLayoutGroup = 1,
        HorizontalLayoutGroup = 2,
        Horizontal = HorizontalLayoutGroup,
        /// <summary>A vertical layout holding a block of text.</summary>
        TextLayoutGroup = 4,
        Expand = 8,
        ForceExpand = 16,
        FillRemaining = 32
    }

    /// <summary>
    /// How a container is sized, as flags to combine with its layout.
    /// </summary>
    public static class RectSize
    {
        /// <summary>Takes the width it is offered.</summary>
        public const ContainerConfig Expand = ContainerConfig.Expand;
        /// <summary>Stretches its children to fill it.</summary>
        public const ContainerConfig ForceExpand = ContainerConfig.ForceExpand;
        /// <summary>Takes the height left over by its siblings.</summary>
        public const ContainerConfig FillRemaining = ContainerConfig.FillRemaining;
    }

    /// <summary>
    /// Where a container puts its children vertically.
    /// </summary>
    public enum ListLayoutGroupChildAlignment
    {
        Upper,
        Middle,
        Lower
    }

    /// <summary>
    /// Adds an empty layout container to the parent.
    /// </summary>
    public GameObject GetContainerWidget(ContainerConfig config, ListLayoutGroupChildAlignment alignment, GameObject parent)
    {
        bool horizontal = (config & ContainerConfig.HorizontalLayoutGroup) != 0;
        GameObject container = AddWidget((horizontal ? "Horizontal" : "Vertical") + parent.transform.childCount, parent);
        HorizontalOrVerticalLayoutGroup group = horizontal
            ? container.AddComponent<HorizontalLayoutGroup>()
            : container.AddComponent<VerticalLayoutGroup>();
        group.childAlignment = alignment == ListLayoutGroupChildAlignment.Upper ? TextAnchor.UpperCenter
            : alignment == ListLayoutGroupChildAlignment.Lower ? TextAnchor.LowerCenter : TextAnchor.MiddleCenter;
        group.childForceExpandWidth = group.childForceExpandHeight = (config & ContainerConfig.ForceExpand) != 0;
        LayoutElement element = container.AddComponent<LayoutElement>();
        element.flexibleWidth = (config & ContainerConfig.Expand) != 0 ? 1f : -1f;
        element.flexibleHeight = (config & ContainerConfig.FillRemaining) != 0 ? 1f : -1f;
        return container;
    }

    /// <summary>
    /// Adds an empty layout container, its alignment given by number (0 upper, 1 middle, 2 lower).
    /// </summary>
    public GameObject GetContainerWidget(ContainerConfig config, int alignment, GameObject parent)
    {
        return GetContainerWidget(config, (ListLayoutGroupChildAlignment)alignment, parent);
    }

    /// <summary>
    /// Adds a label showing the text.
    /// </summary>
    public GameObject CreateLabelWidget(GameObject parent, string text, TextAnchor alignment = TextAnchor.MiddleCenter)
    {
        GameObject label = AddWidget("Label", parent);
        Text uiText = label.AddComponent<Text>();
        uiText.text = text;
        uiText.alignment = alignment;
        uiText.resizeTextForBestFit = true;
        return label;
    }

    /// <summary>
    /// Adds a toggle, on or off, reporting each change.
    /// </summary>
    public GameObject CreateToggleWidget(GameObject parent, bool isOn, Action<bool> onValueChanged = null)
    {
        GameObject widget = AddWidget("Toggle", parent);
        Toggle toggle = widget.AddComponent<Toggle>();
        toggle.SetIsOnWithoutNotify(isOn);
        if (onValueChanged != null)
        {
            toggle.onValueChanged.AddListener(value => onValueChanged(value));
        }
        return widget;
    }

    /// <summary>
    /// Adds a text field showing the value, taking the content type's characters, and reporting
    /// the text when editing ends.
    /// </summary>
    public GameObject CreateInputFieldWidget(GameObject parent, object value, Action<string> onEndEdit = null,
        InputField.ContentType contentType = InputField.ContentType.Standard)
    {
        GameObject widget = AddWidget("Input", parent);
        InputField field = widget.AddComponent<InputField>();
        field.contentType = contentType;
        field.SetTextWithoutNotify(Convert.ToString(value, CultureInfo.InvariantCulture));
        if (onEndEdit != null)
        {
            field.onEndEdit.AddListener(text => onEndEdit(text));
        }
        return widget;
    }

    /// <summary>
    /// Adds a row for each of the group's fields, named by its key: a label with its display
    /// title, then a toggle for a bool, a dropdown of the names for an enum, else a text field.
    /// Each change is written into the group, then onChanged runs; a text the field cannot take,
    /// or a number outside the range its display declares, is dropped and the field shows its
    /// value again.
    /// </summary>
    public void CreatePropertyWidgets(IPropertyGroup group, GameObject parent, Action onChanged = null)
    {
        foreach (var (property, display) in group.GetFields())
        {
            GameObject row = GetContainerWidget(ContainerConfig.HorizontalLayoutGroup | RectSize.Expand, ListLayoutGroupChildAlignment.Middle, parent);
            row.name = display.fieldName;
            CreateLabelWidget(row, display.displayTitle + ":", TextAnchor.MiddleRight);
            Type type = property.PropertyType;
            object value = property.GetValue(group);
            if (type == typeof(bool))
            {
                CreateToggleWidget(row, (bool)value, isOn => { group.SetField(property, isOn); onChanged?.Invoke(); });
            }
            else if (type.IsEnum)
            {
                Dropdown dropdown = AddWidget("Dropdown", row).AddComponent<Dropdown>();
                Array values = Enum.GetValues(type);
                dropdown.AddOptions(Enum.GetNames(type).ToList());
                dropdown.SetValueWithoutNotify(Array.IndexOf(values, value));
                dropdown.onValueChanged.AddListener(index => { group.SetField(property, values.GetValue(index)); onChanged?.Invoke(); });
            }
            else
            {
                InputField field = null;
                field = CreateInputFieldWidget(row, value, text =>
                {
                    try
                    {
                        object old = property.GetValue(group);
                        group.SetField(property, text);
                        if (!InRange(display, property.GetValue(group)))
                        {
                            group.SetField(property, old);
                            throw new InvalidCastException();
                        }
                        onChanged?.Invoke();
                    }
                    catch (InvalidCastException)
                    {
                        field.SetTextWithoutNotify(Convert.ToString(property.GetValue(group), CultureInfo.InvariantCulture));
                    }
                }, type == typeof(int) ? InputField.ContentType.IntegerNumber
                    : type == typeof(double) || type == typeof(float) ? InputField.ContentType.DecimalNumber
                    : InputField.ContentType.Standard).GetComponent<InputField>();
            }
        }
    }

    /// <summary>
    /// Whether a number is within the minimum and maximum of its int or double field display; a
    /// field of another display has no range.
    /// </summary>
    private static bool InRange(FieldDisplayAttribute display, object value) => display switch
    {
        IntFieldDisplayAttribute d => Convert.ToDouble(value) >= d.minimum && Convert.ToDouble(value) <= d.maximum,
        DoubleFieldDisplayAttribute d => Convert.ToDouble(value) >= d.minimum && Convert.ToDouble(value) <= d.maximum,
        _ => true
    };

    private static GameObject AddWidget(string widgetName, GameObject parent)
    {
        GameObject widget = new GameObject(widgetName);
        widget.transform.SetParent(parent.transform, false);
        return widget;
    }
}
