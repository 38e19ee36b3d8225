using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using BGC.Scripting;
using LightJson;
using UnityEngine;

namespace BGC.Parameters;

/// <summary>
/// What the parameter system does with a property group: gives it its defaults, binds its inputs
/// to and writes its outputs from a script context, and turns it into JSON and back.
/// A group's fields are its properties marked DisplayInputField whose key matches a class-level
/// field display (IntFieldDisplay, DoubleFieldDisplay, ...) on the group's class or a base class;
/// a display on a subclass wins over one with the same key on a base. A property whose key matches
/// no display is no field: it gets no default and is not serialized.
/// Nested groups are the properties marked AppendSelection (a group of one of the listed types;
/// the first is the default), DisplayPropertyGroupInline (a group of the property's own type) and
/// AppendAddition (a list of groups of the listed types, empty by default).
/// In JSON a field is stored under its key, a bound variable name under the field's key plus
/// "Key", a list item's title under its PropertyGroupItemTitle key, a chosen group as an object
/// whose "Type" is the selection serialization name of its class (see
/// GetSelectionSerializationName), an inline group as an object without "Type", and a list as an
/// array of chosen-group objects. A chosen group's key is the serialization string or title of the
/// property's PropertyGroupTitle, else the property name split into words ("GaborMode" gives
/// "Gabor Mode"); an inline group's key is its DisplayPropertyGroupInline field name; a list's key
/// is its PropertyGroupList title.
/// </summary>
public static class PropertyGroupExtensions
{
    /// <summary>
    /// The JSON key holding the selection serialization name of a chosen group's class.
    /// </summary>
    public const string TypeKey = "Type";

    private const string VariableKeySuffix = "Key";

    private enum GroupKind
    {
        None,
        Selection,
        Inline,
        List
    }

    /// <summary>
    /// Sets every field to its display's default and every nested group to a new default group,
    /// recursively; lists become empty.
    /// </summary>
    public static void InitializeProperties(this IPropertyGroup group)
    {
        Dictionary<string, FieldDisplayAttribute> displays = GetFieldDisplays(group.GetType());
        foreach (PropertyInfo property in GetProperties(group.GetType()))
        {
            DisplayInputFieldAttribute input = property.GetCustomAttribute<DisplayInputFieldAttribute>(true);
            if (input != null)
            {
                if (displays.TryGetValue(input.fieldName, out FieldDisplayAttribute display))
                {
                    property.SetValue(group, ConvertValue(display.DefaultValue, property, input.fieldName));
                }
                continue;
            }

            switch (GetGroupKind(property))
            {
                case GroupKind.Selection:
                case GroupKind.Inline:
                    group.ConstructNewInternalPropertyGroup(property);
                    break;
                case GroupKind.List:
                    property.SetValue(group, Activator.CreateInstance(property.PropertyType));
                    break;
            }
        }
    }

    /// <summary>
    /// The group's fields in property order: each property bound to a field display, with that
    /// display.
    /// </summary>
    public static IEnumerable<(PropertyInfo property, FieldDisplayAttribute display)> GetFields(this IPropertyGroup group)
    {
        Dictionary<string, FieldDisplayAttribute> displays = GetFieldDisplays(group.GetType());
        foreach (PropertyInfo property in GetProperties(group.GetType()))
        {
            string key = property.GetCustomAttribute<DisplayInputFieldAttribute>(true)?.fieldName;
            if (key != null && displays.TryGetValue(key, out FieldDisplayAttribute display))
            {
                yield return (property, display);
            }
        }
    }

    /// <summary>
    /// Sets a field to a value made fit for it as a default is (a text "12" for a number).
    /// Throws InvalidCastException when it cannot.
    /// </summary>
    public static void SetField(this IPropertyGroup group, PropertyInfo property, object value)
    {
        property.SetValue(group, ConvertValue(value, property, property.Name));
    }

    /// <summary>
    /// Builds the default group for a nested-group property (its first choice, or its own type
    /// when shown inline), stores it in the property and returns it. The result is null when that
    /// type cannot be built (an interface or abstract class).
    /// </summary>
    public static IPropertyGroup ConstructNewInternalPropertyGroup(this IPropertyGroup group, PropertyInfo property)
    {
        Type type = GetGroupKind(property) == GroupKind.Inline
            ? property.PropertyType
            : GetSelectionTypes(property).FirstOrDefault();
        IPropertyGroup built = type == null ? null : CreateGroup(type, property);
        property.SetValue(group, built);
        return built;
    }

    /// <summary>
    /// Builds a nested group from its serialized data, stores it in the property and returns it.
    /// For a selection, the data's "Type" picks one of the property's choices.
    /// </summary>
    public static IPropertyGroup DeserializeInternalPropertyGroup(this IPropertyGroup group, PropertyInfo property, JsonObject data)
    {
        IPropertyGroup built = GetGroupKind(property) == GroupKind.Inline
            ? BuildFromData(property.PropertyType, data, property)
            : BuildFromData(FindChoice(data, GetSelectionTypes(property), property.Name), data, property);
        property.SetValue(group, built);
        return built;
    }

    /// <summary>
    /// Builds a group of the class among the choices that the data's "Type" names, with its
    /// defaults, then the values the data holds.
    /// Throws FormatException when the data names no type or one not among the choices.
    /// </summary>
    public static IPropertyGroup DeserializeChoice(JsonObject data, IEnumerable<Type> choices)
    {
        return BuildFromData(FindChoice(data, choices, "the root group"), data, null);
    }

    /// <summary>
    /// Gives the group its defaults, then sets every field, variable name and nested group the
    /// data holds; keys the group does not know are ignored.
    /// Throws FormatException when a value has the wrong JSON type for its property.
    /// </summary>
    public static void Deserialize(this IPropertyGroup group, JsonObject data)
    {
        group.InitializeProperties();
        ReadProperties(group, data);
    }

    /// <summary>
    /// The group as JSON, with its class's selection serialization name under "Type".
    /// </summary>
    public static JsonObject Internal_GetSerializedData(this IPropertyGroup group)
    {
        JsonObject data = new JsonObject { [TypeKey] = group.GetType().GetSelectionSerializationName() };
        WriteProperties(group, data);
        return data;
    }

    /// <summary>
    /// A new group of the same class holding the same values, nested groups copied too.
    /// </summary>
    public static T Clone<T>(this T group) where T : IPropertyGroup
    {
        return (T)BuildFromData(group.GetType(), group.Internal_GetSerializedData(), null);
    }

    /// <summary>
    /// The name a class is stored under as a choice: its PropertyChoiceTitle serialization string,
    /// else that title, else the class name.
    /// </summary>
    public static string GetSelectionSerializationName(this Type type)
    {
        PropertyChoiceTitleAttribute title = type.GetCustomAttribute<PropertyChoiceTitleAttribute>(false);
        if (!string.IsNullOrEmpty(title?.serializationString))
        {
            return title.serializationString;
        }
        return string.IsNullOrEmpty(title?.title) ? type.Name : title.title;
    }

    /// <summary>
    /// The classes a list property's items may be (its AppendAddition types); empty for any other
    /// property.
    /// </summary>
    public static IEnumerable<Type> GetListAdditionTypes(this PropertyInfo property)
    {
        return property.GetCustomAttributes<AppendAdditionAttribute>(true).SelectMany(x => x.types).ToList();
    }

    /// <summary>
    /// The group itself when it is a T, then every nested group that is a T, depth first.
    /// </summary>
    public static IEnumerable<T> GetAll<T>(this IPropertyGroup root)
    {
        if (root is T self)
        {
            yield return self;
        }
        foreach (IPropertyGroup child in GetChildGroups(root))
        {
            foreach (T found in child.GetAll<T>())
            {
                yield return found;
            }
        }
    }

    /// <summary>
    /// In the group and its nested groups, sets each input field whose paired DisplayInputFieldKey
    /// names a script variable to that variable's value. A named variable that does not exist is
    /// logged as an error and the field keeps its own value. Then initializes the scripted groups
    /// (IBescriptedPropertyGroup) against the context, lowest InitPriority first.
    /// </summary>
    public static void InitializeParameters(this IPropertyGroup group, GlobalRuntimeContext scriptContext)
    {
        if (scriptContext == null)
        {
            return;
        }
        foreach ((IPropertyGroup owner, PropertyInfo field, string variable) in GetBoundFields(group, false))
        {
            if (!scriptContext.VariableExists(variable))
            {
                Debug.LogError($"{owner.GetType().Name}.{field.Name} is bound to script variable \"{variable}\", which does not exist.");
                continue;
            }
            field.SetValue(owner, ConvertValue(scriptContext.GetRawValue(variable), field, variable));
        }
        foreach (IBescriptedPropertyGroup scripted in group.GetAll<IBescriptedPropertyGroup>().OrderBy(x => x.InitPriority).ToList())
        {
            scripted.Initialize(scriptContext);
        }
    }

    /// <summary>
    /// In the group and its nested groups, writes each output field whose paired
    /// DisplayOutputFieldKey names a script variable to that variable, declared with the field's
    /// type.
    /// </summary>
    public static void PopulateScriptContextOutputs(this IPropertyGroup group, GlobalRuntimeContext scriptContext)
    {
        if (scriptContext == null)
        {
            return;
        }
        foreach ((IPropertyGroup owner, PropertyInfo field, string variable) in GetBoundFields(group, true))
        {
            scriptContext.AddOrSetValue(variable, field.PropertyType, field.GetValue(owner));
        }
    }

    /// <summary>
    /// Tells the rectifier which script variables the group and its nested groups write (bound
    /// output fields, with the field's type), what their scripted groups declare and read, and
    /// which variables they read (bound input fields), in that order.
    /// </summary>
    public static void RectifyScriptVariables(this IPropertyGroup group, InputRectificationContainer rectifier)
    {
        foreach ((IPropertyGroup owner, PropertyInfo field, string variable) in GetBoundFields(group, true))
        {
            rectifier.AddDeclaration(new KeyInfo(variable, field.PropertyType), $"{owner.GetType().Name}.{field.Name}");
        }
        foreach (IBescriptedPropertyGroup scripted in group.GetAll<IBescriptedPropertyGroup>().ToList())
        {
            scripted.UpdateStateVarRectifier(rectifier);
        }
        foreach ((IPropertyGroup owner, PropertyInfo field, string variable) in GetBoundFields(group, false))
        {
            rectifier.AddDependency(new KeyInfo(variable, field.PropertyType), $"{owner.GetType().Name}.{field.Name}");
        }
    }

    /// <summary>
    /// The input fields (DisplayInputField), or the output fields (OutputField), of the group and
    /// its nested groups whose paired key property (DisplayInputFieldKey or DisplayOutputFieldKey
    /// of the same field name) names a script variable, with that name.
    /// </summary>
    private static IEnumerable<(IPropertyGroup owner, PropertyInfo field, string variable)> GetBoundFields(IPropertyGroup group, bool outputs)
    {
        foreach (IPropertyGroup current in group.GetAll<IPropertyGroup>().ToList())
        {
            List<PropertyInfo> properties = GetProperties(current.GetType());
            foreach (PropertyInfo field in properties)
            {
                string fieldName = outputs
                    ? field.GetCustomAttribute<OutputFieldAttribute>(true)?.fieldName
                    : field.GetCustomAttribute<DisplayInputFieldAttribute>(true)?.fieldName;
                PropertyInfo keyProperty = fieldName == null ? null : properties.FirstOrDefault(x => fieldName == (outputs
                    ? x.GetCustomAttribute<DisplayOutputFieldKeyAttribute>(true)?.fieldName
                    : x.GetCustomAttribute<DisplayInputFieldKeyAttribute>(true)?.fieldName));
                if (keyProperty?.GetValue(current) is string variable && !string.IsNullOrWhiteSpace(variable))
                {
                    yield return (current, field, variable);
                }
            }
        }
    }

    private static void WriteProperties(IPropertyGroup group, JsonObject data)
    {
        Dictionary<string, FieldDisplayAttribute> displays = GetFieldDisplays(group.GetType());
        foreach (PropertyInfo property in GetProperties(group.GetType()))
        {
            DisplayInputFieldAttribute input = property.GetCustomAttribute<DisplayInputFieldAttribute>(true);
            if (input != null)
            {
                if (displays.ContainsKey(input.fieldName))
                {
                    data[input.fieldName] = ToJson(property.GetValue(group));
                }
                continue;
            }

            string textKey = GetTextKey(property);
            if (textKey != null)
            {
                if (property.GetValue(group) is string text && text.Length > 0)
                {
                    data[textKey] = text;
                }
                continue;
            }

            object value = property.GetValue(group);
            switch (GetGroupKind(property))
            {
                case GroupKind.Selection:
                    data[GetGroupKey(property)] = value == null
                        ? JsonValue.Null
                        : ((IPropertyGroup)value).Internal_GetSerializedData();
                    break;
                case GroupKind.Inline:
                    if (value == null)
                    {
                        data[GetGroupKey(property)] = JsonValue.Null;
                        break;
                    }
                    JsonObject inline = new JsonObject();
                    WriteProperties((IPropertyGroup)value, inline);
                    data[GetGroupKey(property)] = inline;
                    break;
                case GroupKind.List:
                    JsonArray items = new JsonArray();
                    foreach (IPropertyGroup item in (IEnumerable)value ?? new object[0])
                    {
                        items.Add(item.Internal_GetSerializedData());
                    }
                    data[GetGroupKey(property)] = items;
                    break;
            }
        }
    }

    private static void ReadProperties(IPropertyGroup group, JsonObject data)
    {
        Dictionary<string, FieldDisplayAttribute> displays = GetFieldDisplays(group.GetType());
        foreach (PropertyInfo property in GetProperties(group.GetType()))
        {
            DisplayInputFieldAttribute input = property.GetCustomAttribute<DisplayInputFieldAttribute>(true);
            if (input != null)
            {
                if (displays.ContainsKey(input.fieldName) && data.ContainsKey(input.fieldName))
                {
                    property.SetValue(group, FromJson(data[input.fieldName], property, input.fieldName));
                }
                continue;
            }

            string textKey = GetTextKey(property);
            if (textKey != null)
            {
                if (data.ContainsKey(textKey))
                {
                    property.SetValue(group, FromJson(data[textKey], property, textKey));
                }
                continue;
            }

            GroupKind kind = GetGroupKind(property);
            string key = kind == GroupKind.None ? null : GetGroupKey(property);
            if (key == null || !data.ContainsKey(key))
            {
                continue;
            }
            JsonValue value = data[key];
            if (value.IsNull)
            {
                property.SetValue(group, null);
                continue;
            }
            if (kind == GroupKind.List)
            {
                if (!value.IsJsonArray)
                {
                    throw new FormatException($"\"{key}\" of {group.GetType().Name} must be a JSON array.");
                }
                IList list = (IList)Activator.CreateInstance(property.PropertyType);
                List<Type> itemTypes = property.GetListAdditionTypes().ToList();
                foreach (JsonValue item in value.AsJsonArray)
                {
                    JsonObject itemData = RequireObject(item, key, group);
                    list.Add(BuildFromData(FindChoice(itemData, itemTypes, key), itemData, null));
                }
                property.SetValue(group, list);
                continue;
            }
            group.DeserializeInternalPropertyGroup(property, RequireObject(value, key, group));
        }
    }

    private static JsonObject RequireObject(JsonValue value, string key, IPropertyGroup group)
    {
        if (!value.IsJsonObject)
        {
            throw new FormatException($"\"{key}\" of {group.GetType().Name} must be a JSON object.");
        }
        return value.AsJsonObject;
    }

    private static IPropertyGroup CreateGroup(Type type, PropertyInfo selectionProperty)
    {
        if (type.IsAbstract || type.IsInterface)
        {
            return null;
        }
        IPropertyGroup built = (IPropertyGroup)Activator.CreateInstance(type, true);
        built.InitializeProperties();
        if (selectionProperty != null)
        {
            foreach (AppendSelectionAttribute selection in selectionProperty.GetCustomAttributes<AppendSelectionAttribute>(true))
            {
                selection.ApplyDefaults(built);
            }
        }
        return built;
    }

    private static IPropertyGroup BuildFromData(Type type, JsonObject data, PropertyInfo selectionProperty)
    {
        IPropertyGroup built = CreateGroup(type, selectionProperty);
        if (built == null)
        {
            throw new FormatException($"{type.Name} is abstract and cannot be read from JSON.");
        }
        ReadProperties(built, data);
        return built;
    }

    private static Type FindChoice(JsonObject data, IEnumerable<Type> choices, string owner)
    {
        List<Type> choiceList = choices.ToList();
        string name = data.ContainsKey(TypeKey) && data[TypeKey].IsString ? data[TypeKey].AsString : null;
        Type found = choiceList.FirstOrDefault(x => x.GetSelectionSerializationName() == name);
        if (found == null)
        {
            throw new FormatException(
                $"{(name == null ? "No \"Type\"" : $"Unknown type \"{name}\"")} for {owner}; expected one of: " +
                string.Join(", ", choiceList.Select(x => x.GetSelectionSerializationName())) + ".");
        }
        return found;
    }

    private static IEnumerable<IPropertyGroup> GetChildGroups(IPropertyGroup group)
    {
        foreach (PropertyInfo property in GetProperties(group.GetType()))
        {
            GroupKind kind = GetGroupKind(property);
            if (kind == GroupKind.None || property.GetCustomAttribute<DisplayInputFieldAttribute>(true) != null)
            {
                continue;
            }
            object value = property.GetValue(group);
            if (kind == GroupKind.List && value is IEnumerable items)
            {
                foreach (IPropertyGroup item in items.OfType<IPropertyGroup>())
                {
                    yield return item;
                }
            }
            else if (value is IPropertyGroup child)
            {
                yield return child;
            }
        }
    }

    /// <summary>
    /// The field displays by key, from the class itself down to its bases, the first found for a
    /// key winning.
    /// </summary>
    private static Dictionary<string, FieldDisplayAttribute> GetFieldDisplays(Type type)
    {
        Dictionary<string, FieldDisplayAttribute> displays = new Dictionary<string, FieldDisplayAttribute>();
        for (Type current = type; current != null; current = current.BaseType)
        {
            foreach (FieldDisplayAttribute display in current.GetCustomAttributes<FieldDisplayAttribute>(false))
            {
                if (display.fieldName != null && !displays.ContainsKey(display.fieldName))
                {
                    displays.Add(display.fieldName, display);
                }
            }
        }
        return displays;
    }

    /// <summary>
    /// The public instance properties with a getter and a setter, one per name (the most derived),
    /// base class properties first.
    /// </summary>
    private static List<PropertyInfo> GetProperties(Type type)
    {
        List<List<PropertyInfo>> levels = new List<List<PropertyInfo>>();
        HashSet<string> names = new HashSet<string>();
        for (Type current = type; current != null; current = current.BaseType)
        {
            levels.Add(current.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(x => x.CanRead && x.CanWrite && x.GetIndexParameters().Length == 0 && names.Add(x.Name))
                .ToList());
        }
        levels.Reverse();
        return levels.SelectMany(x => x).ToList();
    }

    private static GroupKind GetGroupKind(PropertyInfo property)
    {
        if (property.GetCustomAttribute<DisplayPropertyGroupInlineAttribute>(true) != null)
        {
            return GroupKind.Inline;
        }
        if (property.GetCustomAttributes<AppendSelectionAttribute>(true).Any())
        {
            return GroupKind.Selection;
        }
        if (property.GetCustomAttributes<AppendAdditionAttribute>(true).Any() && typeof(IList).IsAssignableFrom(property.PropertyType))
        {
            return GroupKind.List;
        }
        return GroupKind.None;
    }

    private static IEnumerable<Type> GetSelectionTypes(PropertyInfo property)
    {
        return property.GetCustomAttributes<AppendSelectionAttribute>(true).SelectMany(x => x.types);
    }

    /// <summary>
    /// The JSON key of a text property that is no field: a DisplayInputFieldKey or
    /// DisplayOutputFieldKey variable name (its field name plus "Key") or a list item's
    /// PropertyGroupItemTitle (its field name); null for any other property.
    /// </summary>
    private static string GetTextKey(PropertyInfo property)
    {
        string fieldName = property.GetCustomAttribute<DisplayInputFieldKeyAttribute>(true)?.fieldName
            ?? property.GetCustomAttribute<DisplayOutputFieldKeyAttribute>(true)?.fieldName;
        return fieldName != null
            ? fieldName + VariableKeySuffix
            : property.GetCustomAttribute<PropertyGroupItemTitleAttribute>(true)?.fieldName;
    }

    private static string GetGroupKey(PropertyInfo property)
    {
        string inline = property.GetCustomAttribute<DisplayPropertyGroupInlineAttribute>(true)?.fieldName;
        if (!string.IsNullOrEmpty(inline))
        {
            return inline;
        }
        PropertyGroupTitleAttribute title = property.GetCustomAttribute<PropertyGroupTitleAttribute>(true);
        if (!string.IsNullOrEmpty(title?.serializationString))
        {
            return title.serializationString;
        }
        if (!string.IsNullOrEmpty(title?.title))
        {
            return title.title;
        }
        string listTitle = property.GetCustomAttribute<PropertyGroupListAttribute>(true)?.title;
        return string.IsNullOrEmpty(listTitle) ? SplitWords(property.Name) : listTitle;
    }

    /// <summary>
    /// "GaborMode" gives "Gabor Mode" and "SOMGameProperties" gives "SOM Game Properties".
    /// </summary>
    private static string SplitWords(string name)
    {
        StringBuilder words = new StringBuilder();
        for (int i = 0; i < name.Length; i++)
        {
            char c = name[i];
            bool startsWord = i > 0 && char.IsUpper(c) &&
                (!char.IsUpper(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1])));
            if (startsWord)
            {
                words.Append(' ');
            }
            words.Append(c);
        }
        return words.ToString();
    }

    /// <summary>
    /// A default or a script value made fit for the property: numbers convert between numeric
    /// types, integers become enum values, a text float or double takes a decimal point and no
    /// grouping. Throws InvalidCastException when it cannot.
    /// </summary>
    private static object ConvertValue(object value, PropertyInfo property, string key)
    {
        Type type = property.PropertyType;
        if (value == null)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        if (type.IsInstanceOfType(value))
        {
            return value;
        }
        try
        {
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (value is string text && (type == typeof(double) || type == typeof(float)))
            {
                value = double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            throw new InvalidCastException(
                $"\"{key}\" gives a {value.GetType().Name}, which {property.DeclaringType?.Name}.{property.Name} ({type.Name}) cannot take.", e);
        }
    }

    private static JsonValue ToJson(object value)
    {
        switch (value)
        {
            case null:
                return JsonValue.Null;
            case bool b:
                return b;
            case string s:
                return s;
            case Enum:
                return (double)Convert.ToInt64(value, CultureInfo.InvariantCulture);
            default:
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Reads a field: a boolean, a number for numeric properties, a number or a name for enums, a
    /// string (or null) for text. Throws FormatException for any other JSON type.
    /// </summary>
    private static object FromJson(JsonValue value, PropertyInfo property, string key)
    {
        Type type = property.PropertyType;
        if (type == typeof(string) && (value.IsString || value.IsNull))
        {
            return value.IsNull ? null : value.AsString;
        }
        if (type == typeof(bool) && value.IsBoolean)
        {
            return value.AsBoolean;
        }
        if (type.IsEnum && value.IsString)
        {
            return Enum.Parse(type, value.AsString, true);
        }
        if (type.IsEnum && value.IsInteger)
        {
            return Enum.ToObject(type, value.AsInteger);
        }
        if (!type.IsEnum && type != typeof(bool) && type != typeof(string) && value.IsNumber)
        {
            return ConvertValue(value.AsNumber, property, key);
        }
        throw new FormatException(
            $"\"{key}\" holds a JSON {value.Type}, which {property.DeclaringType?.Name}.{property.Name} ({type.Name}) cannot take.");
    }
}
