using UnityEngine;

namespace GoNoGoGamified
{
    /// <summary>
    /// The game's sounds and their volumes. The sounds' audio is not part of this build: a clip
    /// left empty is a silent placeholder named after its role. A one-shot sound plays on a
    /// temporary audio source and is logged.
    /// </summary>
    [CreateAssetMenu(fileName = "GoNoGoGameSoundAsset", menuName = "Game Assets/GoNoGo/Sound Asset", order = 2)]
    public class GoNoGoGameSoundAsset : ScriptableObject
    {
        public AudioClip collectedCorrectly;
        public AudioClip collectedIncorrectly;
        public AudioClip click;
        public AudioClip collectibleAppear;
        public AudioClip crash;
        public float collectCorrectlyVolume = 1f;
        public float collectedIncorrectlyVolume = 1f;
        public float clickVolume = 1f;
        public float collectibleAppearVolume = 1f;
        public float crashVolume = 1f;

        private void OnEnable()
        {
            collectedCorrectly ??= Silent(nameof(collectedCorrectly));
            collectedIncorrectly ??= Silent(nameof(collectedIncorrectly));
            click ??= Silent(nameof(click));
            collectibleAppear ??= Silent(nameof(collectibleAppear));
            crash ??= Silent(nameof(crash));
        }

        public void PlayOneShotAudio(AudioClip clip, float volume)
        {
            if (clip == null)
            {
                return;
            }
            var source = new GameObject("OneShotAudio " + clip.name).AddComponent<AudioSource>();
            source.PlayOneShot(clip, volume);
            Destroy(source.gameObject, clip.length);
        }

        private static AudioClip Silent(string name)
        {
            return AudioClip.Create(name, 4410, 1, 44100, false);
        }
    }
}
