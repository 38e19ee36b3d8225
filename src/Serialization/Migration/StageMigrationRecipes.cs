using System;
using System.Collections.Generic;
using LightJson;

namespace Serialization.Migration {
/// <summary>
/// Common serialization transforms used by stage migrations. Migrations operate on the raw stage JSON object
/// (LightJson.JsonObject) rather than on the typed stage, since the whole
/// point is to bridge the schema gap at load time.
/// </summary>
public static class StageMigrationRecipes {
	/// <summary>
	/// Does nothing when the object is null or the old field is absent. An existing newName field
	/// is overwritten.
	/// </summary>
	public static void RenameField(JsonObject obj, string oldName, string newName) {
		if(obj == null || !obj.ContainsKey(oldName)) {
			return;
		}

		var value = obj[oldName];
		obj.Remove(oldName);
		obj[newName] = value;
	}

	/// <summary>
	/// A null object or an absent field is a no-op.
	/// </summary>
	public static void RemoveField(JsonObject obj, string name) {
		if(obj != null && obj.ContainsKey(name)) {
			obj.Remove(name);
		}
	}

	/// <summary>
	/// Replaces an enum-string field on a parent object (e.g. "ObjectType": "Dot") with
	/// a property group object (e.g. "Samples": { "Type": "Dot", ...any sub-fields... }).
	/// The string value becomes the group's "Type" field, which is what BGC's serializer expects.
	/// If the source string is missing, defaultType is used. Returns the new group object so
	/// callers can continue adding sub-fields.
	/// </summary>
	public static JsonObject ReplaceEnumStringWithPropertyGroup(JsonObject parent, string oldFieldName, string newGroupName, string defaultType) {
		// A non-string old value is dropped and defaultType is used instead, the same as when the
		// field is missing.
		string groupType = defaultType;
		if(parent.ContainsKey(oldFieldName)) {
			var oldValue = parent[oldFieldName];
			if(oldValue.IsString) {
				groupType = oldValue.AsString;
			}
			parent.Remove(oldFieldName);
		}

		// Any existing field named newGroupName is replaced outright.
		var group = new JsonObject { ["Type"] = groupType };
		parent[newGroupName] = group;
		return group;
	}

	/// <summary>
	/// Reads a number field if present, returning defaultValue otherwise. Provided as a convenience for migrations
	/// that need to fold maximum sample limits etc. into a different field.
	/// </summary>
	public static double GetNumberOrDefault(JsonObject obj, string name, double defaultValue) {
		if(obj == null || !obj.ContainsKey(name)) {
			return defaultValue;
		}

		// Throws or coerces according to LightJson if the field is present but not a number. Only
		// absence gets the default.
		return obj[name].AsNumber;
	}

	public static string GetStringOrDefault(JsonObject obj, string name, string defaultValue) {
		if(obj == null || !obj.ContainsKey(name)) {
			return defaultValue;
		}

		return obj[name].AsString;
	}

	public static int GetIntOrDefault(JsonObject obj, string name, int defaultValue) {
		if(obj == null || !obj.ContainsKey(name)) {
			return defaultValue;
		}

		return obj[name].AsInteger;
	}

	/// <summary>
	/// Moves a list of existing fields off a parent into a freshly-constructed property group. Used when a fat
	/// stage is split into multiple smaller stages.
	/// </summary>
	public static JsonObject ExtractIntoGroup(JsonObject parent, string newGroupName, string groupType, params string[] fieldsToMove) {
		// Fields that are missing from the parent are skipped silently, so the group may hold only
		// "Type".
		var newGroup = new JsonObject { ["Type"] = groupType };
		foreach(string field in fieldsToMove) {
			if(parent.ContainsKey(field)) {
				newGroup[field] = parent[field];
				parent.Remove(field);
			}
		}
		parent[newGroupName] = newGroup;
		return newGroup;
	}
}
}
