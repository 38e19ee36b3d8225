using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// A voice task's built-in stimuli: JSON resources in one folder, "Trials" (the trial sets),
    /// "Audio" (audio ids to paths), "Words" (word timings in the audio) and "Tutorial". A missing
    /// resource gives null.
    /// </summary>
    public abstract class VoiceTaskLibrary
    {
        private readonly string folder;

        protected VoiceTaskLibrary(string folder)
        {
            this.folder = folder;
        }

        private string Json(string name) => Resources.Load<TextAsset>(folder + "/" + name)?.text;

        public string GetTrialJson() => Json("Trials");

        public string GetAudioJson() => Json("Audio");

        public string GetWordsJson() => Json("Words");

        public string GetTutorialJson() => Json("Tutorial");
    }
}
