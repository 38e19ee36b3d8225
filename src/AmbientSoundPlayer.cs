using System.Collections;
using UnityEngine;

/// <summary>
/// Plays an infinite sequence of ambient sound effects on random intervals.
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(AudioSource))]
public class AmbientSoundPlayer : MonoBehaviour
{
    #region Fields

    [Header("Sounds")]

    [SerializeField]
    private AudioClip[] _sounds = System.Array.Empty<AudioClip>();

    private AudioSource _audioSource;


    [Header("Playback Settings")]

    [SerializeField]
    private MinMax _delayBetweenSounds = new MinMax(2.5f, 7.5f);

    [SerializeField]
    private bool _playFirstSoundImmediately = false;

    #endregion

    #region MonoBehaviour Methods

    private void Start()
    {
        // A null array or any null clip stops playback for good, with an error logged; an empty
        // array passes this check and is caught by the next one.
        if (!ValidateSounds(_sounds))
        {
            Debug.LogError("Sound files are missing in AmbientSoundPlayer.");
            return;
        }

        if (_sounds.Length == 0)
            return;

        InitializeAudioSource();
        StartCoroutine(PlaySounds(!_playFirstSoundImmediately));
    }

    #endregion

    #region Custom Methods

    /// <summary>
    /// Each run plays one clip and then starts a new coroutine for the next one, so the sequence
    /// continues until the object is deactivated or destroyed.
    /// </summary>
    private IEnumerator PlaySounds(bool delayBeforeSound)
    {
        if (delayBeforeSound)
        {
            yield return new WaitForSeconds(_delayBetweenSounds.Random);
        }
        
        // Select a random sound and play it.
        var index = Mathf.FloorToInt(_sounds.Length * Random.value);
        // Scales a 0..1 random value to an index, e.g. 4 clips and a value of 0.6 give index 2.
        var randomSound = _sounds[index];
        var timing = randomSound.length;
        
        _audioSource.clip = randomSound;
        _audioSource.Play();

        // Waiting for the clip's full length keeps sounds from overlapping, because the one audio
        // source is reused; the random delay comes on top of this wait.
        yield return new WaitForSeconds(timing);

        StartCoroutine(PlaySounds(true));
    }

    private void InitializeAudioSource()
    {
        // The audio source will always be present because
        // of the RequireComponent attribute at the top.
        _audioSource = GetComponent<AudioSource>();
        _audioSource.loop = false;
        _audioSource.clip = null;
        _audioSource.playOnAwake = false;
        _audioSource.Stop();
    }

    /// <summary>
    /// Determines if a set of sounds are valid.
    /// </summary>
    /// <param name="sounds">The array of sounds to check</param>
    /// <returns>True if all sound files are present</returns>
    private static bool ValidateSounds(AudioClip[] sounds)
    {
        if (sounds == default)
            return false;

        for (int i = 0; i < sounds.Length; ++i)
            if (sounds[i] == default)
                return false;

        return true;
    }
	
	#endregion

    #region Nested Definitions
    
    /// <summary>
    /// Stores a minimum and maximum value.
    /// </summary>
    [System.Serializable]
    private struct MinMax
    {
        #region Fields
        
        [Min(0)]
        public float min;
        
        [Min(0)]
        public float max;
        
        #endregion

        #region Properties
        
        /// <summary>
        /// A random value between min and max, e.g. min 2.5, max 7.5 and a random value of 0.5 give
        /// 5 seconds.
        /// </summary>
        public readonly float Random => Mathf.Lerp(min, max, UnityEngine.Random.value);

        #endregion
        
        #region Constructors

        public MinMax(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
        
        #endregion
    }

    #endregion
}
