/*
 * Builds the id-keyed trial and audio tables for a voice task from JSON. Trials come from the
 * override when one is given and from the BUC word library otherwise; audio always comes from the
 * library.
 */
using System.Collections.Generic;
using LightJson;
using Stimuli.BKBSentences;

public class BUCTaskJsonDataSet : VoiceTaskJsonDataSet
{
    public BUCTaskJsonDataSet(JsonValue jsonOverride, bool shuffle) : base(jsonOverride, shuffle)
    {
    }

    protected override void LoadTrialSet(JsonValue jsonOverride)
    {
        trialDictionnary = new Dictionary<string, VoiceTask.Trial[]>();
        
        VoiceTask.TrialSetWrapper trialSetFile;

        // A default JsonValue means no override was supplied.
        if (!jsonOverride.Equals(default(JsonValue)))
        {
            trialSetFile = JsonLoader.LoadJson<VoiceTask.TrialSetWrapper>(jsonOverride.ToString());
        }
        else
        {
            trialSetFile = JsonLoader.LoadJson<VoiceTask.TrialSetWrapper>(Stimuli.BUCWords.BUCWordsLibrary.Instance.GetTrialJson());
        }
           
        foreach (var trialset in trialSetFile.trials)
        {
            // Add throws on a repeated id, so each trial-set id must be unique in the file; the
            // same holds for audio ids below.
            trialDictionnary.Add(trialset.id, trialset.trialCollection);
        }
    }
    
    protected override void LoadAudioSet()
    {
        audioDictionnary = new Dictionary<string, AudioData>();

        AudioDataWrapper audioFile = JsonLoader.LoadJson<AudioDataWrapper>(Stimuli.BUCWords.BUCWordsLibrary.Instance.GetAudioJson());
            
        foreach (var audio in audioFile.items)
        {
            audioDictionnary.Add(audio.id, audio);
        }
    }
}
