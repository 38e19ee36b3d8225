/*
 * Fills the shared trial, audio and word dictionaries for the BKB sentence set from JSON. Trials
 * come from an override when one is given, and everything else comes from the BKB sentences
 * library; the base constructor runs the three loaders with trials first.
 */
using System.Collections.Generic;
using LightJson;

public class BKBTaskJsonDataSet : VoiceTaskJsonDataSet
{
    public BKBTaskJsonDataSet(JsonValue jsonOverride, bool shuffle) : base(jsonOverride, shuffle)
    {
    }

    protected override void LoadTrialSet(JsonValue jsonOverride)
    {
        trialDictionnary = new Dictionary<string, VoiceTask.Trial[]>();
        
        VoiceTask.TrialSetWrapper trialSetFile;

        // A default JsonValue means no override; otherwise the override is turned back into text
        // so JsonLoader parses it into the same wrapper type as the library JSON.
        if (!jsonOverride.Equals(default(JsonValue)))
        {
            trialSetFile = JsonLoader.LoadJson<VoiceTask.TrialSetWrapper>(jsonOverride.ToString());
        }
        else
        {
            trialSetFile = JsonLoader.LoadJson<VoiceTask.TrialSetWrapper>(Stimuli.BKBSentences.BKBSentencesLibrary.Instance.GetTrialJson());
        }
           
        foreach (var trialset in trialSetFile.trials)
        {
            // Dictionary.Add throws on a repeated key, so trial ids here, and audio ids below,
            // must be unique.
            trialDictionnary.Add(trialset.id, trialset.trialCollection);
        }
    }
    
    protected override void LoadAudioSet()
    {
        audioDictionnary = new Dictionary<string, AudioData>();

        AudioDataWrapper audioFile = JsonLoader.LoadJson<AudioDataWrapper>(Stimuli.BKBSentences.BKBSentencesLibrary.Instance.GetAudioJson());
            
        foreach (var audio in audioFile.items)
        {
            audioDictionnary.Add(audio.id, audio);
        }
    }
    
    protected override void LoadWordSet()
    {
        wordsDictionnary = new Dictionary<string, WordData[]>();
        
        var wordsFile = JsonLoader.LoadJson<SegmentorDataWrapper>(Stimuli.BKBSentences.BKBSentencesLibrary.Instance.GetWordsJson());
            
        foreach (var wordsSet in wordsFile.items)
        {
            // Word sets are keyed by audio path, and a repeated path keeps its first entry instead
            // of throwing.
            if (!wordsDictionnary.ContainsKey(wordsSet.audio_path))
            {
                wordsDictionnary.Add(wordsSet.audio_path, wordsSet.words);
            }
        }
    }

}
