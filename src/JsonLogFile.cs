using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BGC.Utility;
using LightJson;
using LightJson.Serialization;
using UnityEngine;

/// <summary>
/// One log file written by <see cref="LogManager"/>: a JSON document
/// <c>{"Header": {...}, "Events": [ {...}, ... ]}</c>, one event to a line. Each event is appended
/// in place, so the file is complete, valid JSON after every call. Numbers JSON cannot hold (NaN,
/// infinities) are written as null. A closed log writes nothing more.
/// </summary>
internal sealed class JsonLogFile
{
    private const string Tail = "\n]\n}\n";
    private static readonly Encoding Utf8 = new UTF8Encoding(false);

    private readonly object sync = new object();
    private long bodyLength;
    private int eventCount;

    /// <summary>The name the log was created with.</summary>
    public string Name { get; }

    /// <summary>The full path of the log's file.</summary>
    public string FilePath { get; }

    /// <summary>Whether the log has been closed.</summary>
    public bool IsClosed { get; private set; }

    /// <summary>
    /// Creates the file <c>&lt;name&gt;_&lt;UTC yyyyMMdd_HHmmss_fff&gt;.json</c> in the directory
    /// (with a _2, _3, ... suffix if that name is taken) and writes the header.
    /// </summary>
    public JsonLogFile(string directory, string name, JsonObject header)
    {
        Name = name;
        string stamp = DateTimeOffset.FromUnixTimeMilliseconds((long)Epoch.Time).UtcDateTime.ToString("yyyyMMdd_HHmmss_fff");
        string baseName = $"{SafeFileName(name)}_{stamp}";

        byte[] head = Utf8.GetBytes("{\n\"Header\": " + JsonWriter.Serialize(Copy(header)) + ",\n\"Events\": [");
        byte[] tail = Utf8.GetBytes(Tail);
        for (int attempt = 1; ; attempt++)
        {
            string path = Path.Combine(directory, attempt == 1 ? baseName + ".json" : $"{baseName}_{attempt}.json");
            try
            {
                using (var stream = new FileStream(path, FileMode.CreateNew, FileAccess.Write))
                {
                    stream.Write(head, 0, head.Length);
                    stream.Write(tail, 0, tail.Length);
                }
                FilePath = path;
                bodyLength = head.Length;
                return;
            }
            catch (IOException) when (File.Exists(path))
            {
                // The name is taken; try the next suffix.
            }
        }
    }

    /// <summary>
    /// Appends a copy of the event as it is now; later changes to the object do not reach the file.
    /// On a closed log, only a warning is logged.
    /// </summary>
    public void Append(JsonValue entry, bool pretty)
    {
        lock (sync)
        {
            if (IsClosed)
            {
                Debug.LogWarning($"Log \"{Name}\" is closed; event not written to {FilePath}");
                return;
            }

            string text = (eventCount == 0 ? "\n" : ",\n") + JsonWriter.Serialize(Copy(entry), pretty);
            byte[] body = Utf8.GetBytes(text);
            byte[] tail = Utf8.GetBytes(Tail);
            using (var stream = new FileStream(FilePath, FileMode.Open, FileAccess.Write))
            {
                stream.SetLength(bodyLength);
                stream.Seek(bodyLength, SeekOrigin.Begin);
                stream.Write(body, 0, body.Length);
                stream.Write(tail, 0, tail.Length);
            }
            bodyLength += body.Length;
            eventCount++;
        }
    }

    /// <summary>Closes the log: its file is final.</summary>
    public void Close()
    {
        lock (sync)
        {
            IsClosed = true;
        }
    }

    /// <summary>A deep copy of the value with non-finite numbers replaced by null.</summary>
    private static JsonValue Copy(JsonValue value)
    {
        switch (value.Type)
        {
            case JsonValueType.Number:
                return double.IsNaN(value.AsNumber) || double.IsInfinity(value.AsNumber) ? JsonValue.Null : value;

            case JsonValueType.Object:
                var obj = new JsonObject();
                foreach (KeyValuePair<string, JsonValue> pair in value.AsJsonObject)
                {
                    obj[pair.Key] = Copy(pair.Value);
                }
                return obj;

            case JsonValueType.Array:
                var array = new JsonArray();
                foreach (JsonValue item in value.AsJsonArray)
                {
                    array.Add(Copy(item));
                }
                return array;

            default:
                return value;
        }
    }

    private static string SafeFileName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return "Log";
        }

        char[] chars = name.ToCharArray();
        char[] invalid = Path.GetInvalidFileNameChars();
        for (int i = 0; i < chars.Length; i++)
        {
            if (Array.IndexOf(invalid, chars[i]) >= 0)
            {
                chars[i] = '_';
            }
        }
        return new string(chars);
    }
}
