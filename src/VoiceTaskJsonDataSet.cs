/*
 * Holds trial, audio and word data in static dictionaries shared by every instance. Constructing a
 * data set runs the virtual loaders for trials, audio and words in that order and can then shuffle
 * each trial array; the static lookups serve all callers until the next data set replaces them.
 * Lookups that miss a trial, an audio id or a word log an exception, show an error dialog whose
 * confirmation quits the task, and return null.
 */
using System.Collections.Generic;
using System.Linq;
using BGC;
using BGC.UI.Dialogs;
using LightJson;
using UnityEngine;
using UnityEngine.UI;
using static BGC.UI.Dialogs.ModalDialog;

[System.Serializable]
public class AudioData
{
    public string id;
    public string audio;
    public string[] tags;

    public string GetPath()
    {
        return audio;
    }
}

[System.Serializable]
public class AudioDataWrapper
{
    public AudioData[] items;
}

/// <summary>
/// VoiceTaskJsonDataSet class that handles reading JSON file that contain the dataset of trials for the Voice task
/// </summary>
public class VoiceTaskJsonDataSet
{
    protected static Dictionary<string, VoiceTask.Trial[]> trialDictionnary;
    protected static Dictionary<string, WordData[]> wordsDictionnary;
    protected static Dictionary<string, AudioData> audioDictionnary;

    public VoiceTaskJsonDataSet(JsonValue jsonOverride, bool shuffle)
    {
        LoadTrialSet(jsonOverride);
        LoadAudioSet();
        LoadWordSet();
        if (shuffle)
        {
            ShuffleTrials();
        }
    }

    protected virtual void LoadTrialSet(JsonValue jsonOverride) { }
    protected virtual void LoadAudioSet() { }

    protected virtual void LoadWordSet() { }

    private void ShuffleTrials()
    {
        foreach (var item in trialDictionnary)
        {
            var trials = item.Value;
            var n = trials.Length;

            // Fisher–Yates shuffle in place: Random.Range(int, int) excludes its upper bound, so
            // each position i swaps with one in i..n-1. With n = 3, i = 0 picks from 0–2 and i = 1
            // from 1–2, and arrays of length 0 or 1 are left unchanged.
            for (var i = 0; i < n - 1; ++i)
            {
                var index = Random.Range(i, n);
                (trials[index], trials[i]) = (trials[i], trials[index]);
            }
        }
    }

    public static VoiceTask.Trial[] GetTrialSet(string id)
    {
        var returnValue = trialDictionnary.GetValueOrDefault(id);

        if (returnValue == null)
        {
          LogManager.LogException(new System.Exception("Json error"), "response id " + id + " not found");
          ModalDialog.ShowSimpleModal(Mode.Error, "Json error", "response id " + id + " not found", response => {
            GameObject.FindFirstObjectByType<TaskModePanel>().OnConfirmedQuit();
          });
        }

        return returnValue;
    }

    /// <summary>
    /// Unlike the other lookups, unknown ids are skipped silently, so the result can be shorter
    /// than ids.
    /// </summary>
    public static AudioData[] GetAudioSets(string[] ids)
    {
        var returnValue = new List<AudioData>();

        foreach (var item in ids)
        {
            var _audioDict = audioDictionnary.GetValueOrDefault(item);

            if (_audioDict != null)
            {
                returnValue.Add(_audioDict);
            }
        }

        return returnValue.ToArray();
    }

    public static string GetAudioPath(string id)
    {
        var _audioDict = audioDictionnary.GetValueOrDefault(id);

        if (_audioDict == null)
        {
            LogManager.LogException(new System.Exception("Json error"), "audio id " + id + " not found");
            ModalDialog.ShowSimpleModal(Mode.Error, "Json error", "audio id " + id + " not found", response => {
                GameObject.FindFirstObjectByType<TaskModePanel>().OnConfirmedQuit();
            });
        }

        return _audioDict?.GetPath();
    }


    public static string[] GetAudioPaths(string[] ids)
    {
        var returnValue = new List<string>();

        foreach (var item in ids)
        {
            // A missing id adds a null entry and raises its own error dialog.
            returnValue.Add(GetAudioPath(item));
        }

        return returnValue.ToArray();
    }
    
    public static WordData GetWordSet(string id, string word)
    {
        // Word sets are keyed by the audio path, not the audio id, and a missing audio id has
        // already shown its dialog in GetAudioPath.
        var key = GetAudioPath(id);;
        
        if (key == null)
        {
            return null;
        }

        var returnData = wordsDictionnary.GetValueOrDefault(key);

        // No word set for that path returns null without a dialog.
        if (returnData == null)
        {
            return null;
        }

        foreach (var item in returnData)
        {
            if (item.word == word)
            {
                return item;
            }
        }

        LogManager.LogException(new System.Exception("Json error"), id + " with word " + word + " not found");
        ModalDialog.ShowSimpleModal(Mode.Error, "Json error", id + " with word " + word + " not found", response => {
            GameObject.FindFirstObjectByType<TaskModePanel>().OnConfirmedQuit();
        });

        return null;
    }

}
