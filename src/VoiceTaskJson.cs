/*
 * Serializable shapes for segmenter JSON: a list of audio paths, each with words and their start
 * and end times.
 */
using LightJson;
using LightJson.Serialization;
using UnityEngine.Networking;
using System;
using System.IO.Compression;
using BGC.Audio;

[Serializable]
public class SegmentorDataWrapper
{
    public SegmentorData[] items;
}

[Serializable]
public class SegmentorData
{
    public string audio_path;
    public WordData[] words;
}

[Serializable]
public class WordData
{
    public string word;
    public int start_time; // ms
    public int end_time;   // ms
}
