/*
 * Converts three enums to and from their saved string forms. The ToSerializationString extensions
 * map each case to a fixed string. Initialize, which does nothing on later calls, fills reverse
 * dictionaries by walking each enum's integer values up to a fixed bound and calling those
 * extensions. The Parse methods read only those dictionaries, so Initialize must run before any
 * parse; until then every string throws a ParsingException with no valid values listed.
 */
using ACT.WordList;
using Study;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Serialization{
public static class SerializationManager {
	static bool initialized = false;
	static readonly Dictionary<string, SessionElementType> sessionElementTypeDeserializerDict = new Dictionary<string, SessionElementType>();
	static readonly Dictionary<string, WordOrderType> wordOrderTypeDeserializerDict = new Dictionary<string, WordOrderType>();
	static readonly Dictionary<string, RecognitionWordOrderType> recognitionWordOrderTypeDeserializerDict = new Dictionary<string, RecognitionWordOrderType>();
	
	public static void Initialize() {
		if(initialized) {
			return;
		}

		initialized = true;
		// Walks values from Battery while the integer stays below 8; a member past that bound gets
		// no reverse entry and cannot be parsed.
		for(SessionElementType sessionElementType = SessionElementType.Battery; (int)sessionElementType < 8; ++sessionElementType) {
			sessionElementTypeDeserializerDict[sessionElementType.ToSerializationString()] = sessionElementType;
		}
		// The same walk runs for word orders below 5, then for recognition orders below 6.
		for(WordOrderType wordOrderType = WordOrderType.Trial1; (int)wordOrderType < 5; ++wordOrderType) {
			wordOrderTypeDeserializerDict[wordOrderType.ToSerializationString()] = wordOrderType;
		}
		for(RecognitionWordOrderType recognitionWordOrderType = RecognitionWordOrderType.Standard; (int)recognitionWordOrderType < 6; ++recognitionWordOrderType) {
			recognitionWordOrderTypeDeserializerDict[recognitionWordOrderType.ToSerializationString()] = recognitionWordOrderType;
		}
	}
	/// <summary>
	/// An unknown value logs an error and returns an empty string instead of throwing.
	/// </summary>
	public static string ToSerializationString(this SessionElementType type) {
		switch(type) {
			case SessionElementType.Battery:
				return "Battery";
			case SessionElementType.Message:
				return "Message";
			case SessionElementType.Script:
				return "Script";
			case SessionElementType.End:
				return "End";
			case SessionElementType.Begin:
				return "Begin";
			case SessionElementType.ScriptedEnd:
				return "ScriptedEnd";
			case SessionElementType.ScriptedBegin:
				return "ScriptedBegin";
			case SessionElementType.MatML:
				return "MatML";
			default:
				Debug.LogError(string.Format("Unknown SessionElementType: {0}", type));
				return "";
		}
	}
	public static string ToSerializationString(this WordOrderType type) {
		switch(type) {
			case WordOrderType.Trial1:
				return "Trial 1";
			case WordOrderType.Trial2:
				return "Trial 2";
			case WordOrderType.Trial3:
				return "Trial 3";
			case WordOrderType.Random:
				return "Random";
			case WordOrderType.Custom:
				return "Custom";
			default:
				Debug.LogError(string.Format("Unknown WordOrderType: {0}", type));
				return "";
		}
	}
	public static string ToSerializationString(this RecognitionWordOrderType type) {
		switch(type) {
			case RecognitionWordOrderType.Standard:
				return "Standard";
			case RecognitionWordOrderType.RandomWithinGroups:
				return "Random Within Groups";
			case RecognitionWordOrderType.RandomGroupOrder:
				return "Random Group Order";
			case RecognitionWordOrderType.RandomGroupOrderAndWithinGroups:
				return "Random Group Order and Within Groups";
			case RecognitionWordOrderType.RandomFull:
				return "Fully Random";
			case RecognitionWordOrderType.Custom:
				return "Custom";
			default:
				Debug.LogError(string.Format("Unknown RecognitionWordOrderType: {0}", type));
				return "";
		}
	}
	/// <summary>
	/// Keys must match exactly and case-sensitively, so "Trial 2" parses to Trial2 but "trial 2"
	/// throws, listing each valid key on its own tab-indented line.
	/// </summary>
	static T ReadValue<T>(Dictionary<string, T> dict, string value) {
		if(dict.ContainsKey(value)) {
			return dict[value];
		}

		string validValues = "";
		foreach(string key in dict.Keys) {
			validValues += "\n\t" + key;
		}
		throw new ParsingException("Failed to parse " + typeof(T).Name + " string: \"" + value + "\"", "Valid Values: " + validValues);
	}
	/// <summary>
	/// For example, "ScriptedEnd" returns SessionElementType.ScriptedEnd once Initialize has run.
	/// </summary>
	public static SessionElementType ParseSessionElementType(string value) {
		return ReadValue(sessionElementTypeDeserializerDict, value);
	}
	public static WordOrderType ParseWordOrderType(string value) {
		return ReadValue(wordOrderTypeDeserializerDict, value);
	}
	/// <summary>
	/// Expects the display strings, such as "Random Within Groups", not the enum member names.
	/// </summary>
	public static RecognitionWordOrderType ParseRecognitionWordOrderType(string value) {
		return ReadValue(recognitionWordOrderTypeDeserializerDict, value);
	}
}
}
