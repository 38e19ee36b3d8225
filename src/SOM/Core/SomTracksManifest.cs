using System;
using System.Collections.Generic;
using System.Linq;
using Downloadable;
using LightJson;
using UnityEngine;

namespace SOM.Core
{
    /// <summary>
    /// The tracks manifest: per song, its instruments in audio-source order
    /// ({"songs": {"song1": {"instruments": ["drums", "bass"]}}}). An instrument's clip in the
    /// tracks bundle is named "song_instrument". Builds the clip sets that trial definitions name:
    /// {"song", "start": "m:ss", "end": "m:ss", and optional "fadeIn", "fadeOut", "padBefore",
    /// "padAfter" (seconds), "instruments" (those that play; default all), "mute" and "volume"
    /// ({"drums": -6} dB)}.
    /// </summary>
    public class SomTracksManifest
    {
        private readonly JsonObject songs;

        public SomTracksManifest(JsonValue tracksManifestJson)
        {
            songs = tracksManifestJson.AsJsonObjectOrThrow()["songs"].AsJsonObject
                ?? throw new FormatException("The tracks manifest has no \"songs\" object.");
        }

        /// <summary>
        /// The song's instruments in audio-source order; throws for a song the manifest lacks.
        /// </summary>
        public List<string> Instruments(string song)
        {
            JsonArray instruments = songs[song].AsJsonObject?["instruments"].AsJsonArray
                ?? throw new FormatException($"Song \"{song}\" is not in the tracks manifest.");
            return instruments.Select(x => x.AsString).ToList();
        }

        /// <summary>
        /// A button for each of the instrument keys given.
        /// </summary>
        public static List<SomResponseButtonConfig> Buttons(IEnumerable<string> instrumentKeys)
        {
            return instrumentKeys.Select(x => new SomResponseButtonConfig { instrumentConfigKey = x, label = x }).ToList();
        }

        public SomStimulusClipsInfo CreateClipSet(JsonObject clipSet)
        {
            string song = clipSet.GetStringOrThrow("song");
            List<string> instruments = Instruments(song);
            var range = new StartEndRange(clipSet, true, true);
            JsonArray playing = clipSet.Get<JsonArray>("instruments", null);
            JsonArray mute = clipSet.Get("mute", new JsonArray());
            JsonObject volume = clipSet.Get("volume", new JsonObject());

            return new SomStimulusClipsInfo
            {
                clipInfos = instruments
                    .Where(x => playing == null || playing.Any(p => p.AsString == x))
                    .Select(x => new SomStimulusClipsInfo.ClipInfo
                    {
                        clipName = song + "_" + x,
                        instrumentIndex = instruments.IndexOf(x),
                        volumeModifier = volume.Get(x, 0f),
                        mute = mute.Any(m => m.AsString == x)
                    }).ToArray(),
                timing = new SomStimulusClipsInfo.TimingInfo
                {
                    startTime = (float)range.start.TotalSeconds,
                    endTime = (float)range.end.TotalSeconds,
                    fadeInDuration = clipSet.Get("fadeIn", 0f),
                    fadeOutDuration = clipSet.Get("fadeOut", 0f),
                    padSilenceBefore = clipSet.Get("padBefore", 0f),
                    padSilenceAfter = clipSet.Get("padAfter", 0f)
                }
            };
        }

        /// <summary>
        /// Loads the bundle and gives every clip of the sets its audio clip; a clip the bundle
        /// lacks stays null (its source stays silent) and is logged.
        /// </summary>
        public static void LoadClips(DownloadableAssetBundle bundle, IEnumerable<SomStimulusClipsInfo> clipSets)
        {
            if (bundle == null || !bundle.LoadBundle())
            {
                Debug.LogError($"SOM: tracks bundle {bundle?.BundleName} could not be loaded from {bundle?.DownloadPath}");
                return;
            }
            foreach (SomStimulusClipsInfo.ClipInfo clip in clipSets.SelectMany(x => x.clipInfos))
            {
                clip.audioClip = bundle.LoadAsset<AudioClip>(clip.clipName);
                if (clip.audioClip == null)
                {
                    Debug.LogError($"SOM: clip {clip.clipName} is not in tracks bundle {bundle.BundleName}");
                }
            }
        }
    }
}
