using System;
using UnityEngine;

/// <summary>
/// Musical track playback manager.
/// </summary>
[DisallowMultipleComponent]
public class MultiTrackMusicPlayer : MonoBehaviour
{
	#region Fields

	// Audio sources are used to play the individual musical tracks.
	// Sources help isolate the volume control between explicit instances.
	private readonly AudioSource[] _sources = new AudioSource[2];
	/// <summary>
	/// Indexed in parallel with _sources, so slot 0 or 1 in every array describes the same source.
	/// </summary>
	private readonly AudioSourceState[] _sourceStates = new AudioSourceState[2];
	private readonly float[] _sourceStartTimes = new float[2];
	private readonly float[] _sourceStartVolumes = new float[2];
	private int _activeSourceIndex = 0;
	/// <summary>
	/// Target volume for fully playing sources and the end point of every fade-in.
	/// </summary>
	private float _volumeScale = 1;

	// This is the available music tracks.
	[Header("Tracks")]

	[SerializeField]
	private MusicTrack[] _tracks = Array.Empty<MusicTrack>();


	[Header("Transition Settings")]

	// How long it takes in seconds to fade tracks in and out.
	[SerializeField, Min(0)]
	private float _transitionLength = 1;

	[SerializeField]
	private AnimationCurve _fadeInCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

	[SerializeField]
	private AnimationCurve _fadeOutCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));


	[Header("Playback Settings")]

	// The ID of a track to start automatically on the first Start call.
	[Tooltip("ID of the music track to play automatically on Start (optional, empty means do not auto-play).")]
	[SerializeField]
	private string _playOnStart = string.Empty;

	// If true, always fade in the track even if no music is playing.
	[Tooltip("If true, always fade in the track even if no music is playing.")]
	[SerializeField]
	private bool _alwaysFadeIn = false;

	// When playing a musical track that was already playing,
	// the previous track's playback position inheritted.
	[Tooltip("When swapping tracks, is the previous track's timecode carried over to the new track?")]
	[SerializeField]
	private bool _preserveTimecode = true;

	#endregion

	#region Properties

	/// <summary>
	/// The Inactive music source.
	/// </summary>
	private int InactiveSourceIndex => 1 - _activeSourceIndex;

	/// <summary>
	/// The Active music source.
	/// </summary>
	private AudioSource ActiveSource => _sources[_activeSourceIndex];
	
	/// <summary>
	/// The InactiveS source.
	/// </summary>
	private AudioSource InactiveSource => _sources[InactiveSourceIndex];

	/// <summary>
	/// Gets if the music player is playing any tracks.
	/// </summary>
	public bool IsPlaying =>
		IsSourcePlaying(ActiveSource) &&
		_sourceStates[_activeSourceIndex] != AudioSourceState.FadingOut;

	/// <summary>
	/// Gets the playback position of the current track (if playing).
	/// </summary>
	public float CurrentTime => IsPlaying ?
		ActiveSource.time :
		0;

	#endregion
	
	#region MonoBehaviour Methods

	private void Start()
	{
		InitializeSources();
		TryPlay(_playOnStart);
	}

	/// <summary>
	/// Only sources that are fading in or out need work each frame; stopped and playing sources are
	/// left alone.
	/// </summary>
	private void LateUpdate()
	{
		var stateOne = _sourceStates[0];
		var fadingOne = stateOne != AudioSourceState.Stopped && stateOne != AudioSourceState.Playing;

		var stateTwo = _sourceStates[1];
		var fadingTwo = stateTwo != AudioSourceState.Stopped && stateTwo != AudioSourceState.Playing;

		if (fadingOne) UpdateFading(0);
		if (fadingTwo) UpdateFading(1);
	}

	#endregion

	#region Playback Methods

	private void InitializeSources()
	{
		for (var i = 0; i < _sources.Length; ++i)
		{
			_sources[i] = InitializeSource();
			_sourceStates[i] = AudioSourceState.Stopped;
		}
	}

	private AudioSource InitializeSource()
	{
		var obj = new GameObject("AudioSource");
		obj.transform.SetParent(transform);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localEulerAngles = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.isStatic = true;

		var source = obj.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.loop = true;
		source.volume = 1;
		source.spatialBlend = 0; // 2D, not 3D

		return source;
	}
	
	/// <summary>
	/// Returns false for a null or empty id, an unknown id, or an entry with no clip; when ids
	/// repeat, only the first match is used.
	/// </summary>
	public bool TryGetTrack(string id, out AudioClip track)
	{
		if (string.IsNullOrEmpty(id))
		{
			track = default;
			return false;
		}

		foreach (var item in _tracks)
		{
			if (item.id == id)
			{
				track = item.track;
				return track != default;
			}
		}

		track = default;
		return false;
	}

	public bool HasTrack(string id) => TryGetTrack(id, out _);

	public bool TryGetRandomTrack(out string id, out AudioClip track)
	{
		if (_tracks == default || _tracks.Length == 0)
		{
			id = default;
			track = default;
			return false;
		}

		// Picks a random entry, e.g. 3 tracks and a value of 0.5 give index 1.
		var index = Mathf.FloorToInt(_tracks.Length * UnityEngine.Random.value);
		id = _tracks[index].id;
		return TryGetTrack(id, out track);
	}
	
	public bool TryGetPlayingTrack(out AudioClip track)
	{
		if (!IsPlaying)
		{
			track = default;
			return false;
		}
		else
		{
			track = ActiveSource.clip;
			return true;
		}
	}

	/// <summary>
	/// Sets the volume scale at which individual music channels
	/// are played along with transition blending.
	/// </summary>
	/// <param name="scale">A value between 0 and 1 inclusive</param>
	public void SetVolumeScale(float scale)
	{
		// Only sources in the Playing state change at once. Fading-in sources reach the new scale
		// through UpdateFading, and fading-out sources keep the volume captured when their fade
		// began.
		_volumeScale = scale;

		for (int i = 0; i < _sources.Length; ++i)
			if (_sources[i] != default && _sourceStates[i] == AudioSourceState.Playing)
				_sources[i].volume = _volumeScale;
	}
	
	public void Play(string id)
	{
		TryPlay(id);
	}

	public void PlayRandom()
	{
		if (!TryGetRandomTrack(out var id, out _))
			return;

		Play(id);
	}

	private bool TryPlay(string id)
	{
		if (!TryGetTrack(id, out var track))
			return false;

		// When nothing is audible there is no track to crossfade from, so the active source starts
		// directly, faded in only if _alwaysFadeIn is set.
		if (!IsSourcePlaying(_sources[0]) && !IsSourcePlaying(_sources[1]))
		{
			if (_alwaysFadeIn)
			{
				_sourceStartTimes[_activeSourceIndex] = Time.time;
				_sourceStates[_activeSourceIndex] = AudioSourceState.FadingIn;
				
				ActiveSource.clip = track;
				ActiveSource.volume = 0;
				ActiveSource.Play();
			}
			else
			{
				_sourceStates[_activeSourceIndex] = AudioSourceState.Playing;
				
				ActiveSource.clip = track;
				ActiveSource.volume = _volumeScale;
				ActiveSource.Play();
			}

			return true;
		}

		// Asking for the track that is already playing does nothing, so it is not restarted.
		if (TryGetPlayingTrack(out var previousTrack) && previousTrack == track)
			return false;

		// Switching slots lets the new track fade in on one source while the old one fades out on
		// the other.
		_activeSourceIndex = 1 - _activeSourceIndex;

		_sourceStartTimes[_activeSourceIndex] = Time.time;
		_sourceStates[_activeSourceIndex] = AudioSourceState.FadingIn;

		ActiveSource.clip = track;
		ActiveSource.volume = 0;
		
		if (_preserveTimecode &&
			InactiveSource.clip != default &&
			IsSourcePlaying(InactiveSource))
		{
			// Wraps the old position into the new clip's length, e.g. the old track at 130 s and a
			// new 120 s clip start the new one at 10 s.
			ActiveSource.time = InactiveSource.time % track.length;
		}

		ActiveSource.Play();

		// Starts fading out the previous source, which keeps playing during the fade.
		Stop(InactiveSourceIndex, true);
		return true;
	}

	public void Stop(bool fadeOut = false)
	{
		Stop(0, fadeOut);
		Stop(1, fadeOut);
	}

	/// <summary>
	/// Without fadeOut the source stops at once; with it, this only marks the start of the fade.
	/// </summary>
	private void Stop(int index, bool fadeOut)
	{
		if (!fadeOut)
		{
			_sources[index].Stop();
			_sourceStates[index] = AudioSourceState.Stopped;
			return;
		}

		var state = _sourceStates[index];

		// If it's already stopped or already fading, do nothing.
		if (state == AudioSourceState.Stopped || state == AudioSourceState.FadingOut)
			return;

		_sourceStates[index] = AudioSourceState.FadingOut;
		_sourceStartTimes[index] = Time.time;
		// Capturing the current volume lets a fade-out start cleanly from the middle of a fade-in.
		_sourceStartVolumes[index] = _sources[index].volume;
	}
	
    #endregion

    #region Helper Methods

    private static bool IsSourcePlaying(AudioSource a) => 
		a.clip != default && a.isPlaying;

	/// <summary>
	/// Fade progress is elapsed time divided by _transitionLength, e.g. 0.25 s into a 1 s
	/// transition is 0.25 along the curve.
	/// </summary>
	private void UpdateFading(int index)
	{
		var state = _sourceStates[index];
		
		switch (state)
		{
			case AudioSourceState.FadingIn:
			{
				var elapsed = Time.time - _sourceStartTimes[index];
				var progress = elapsed / _transitionLength;
				
				if (progress < 1)
				{
					_sources[index].volume = _fadeInCurve.Evaluate(progress) * _volumeScale;
				}
				else
				{
					_sources[index].volume = _volumeScale;
					_sourceStates[index] = AudioSourceState.Playing;
				}

				break;
			}
			
			case AudioSourceState.FadingOut:
			{
				var elapsed = Time.time - _sourceStartTimes[index];
				var progress = elapsed / _transitionLength;
				
				if (progress < 1)
				{
					_sources[index].volume = _fadeOutCurve.Evaluate(progress) * _sourceStartVolumes[index];
				}
				else
				{
					_sources[index].volume = 0;
					_sources[index].Stop();
					_sourceStates[index] = AudioSourceState.Stopped;
				}

				break;
			}
		}
	}
	
	#endregion

	#region Nested Definitions

	/// <summary>
	/// Describes an individual music track.
	/// </summary>
	[Serializable]
	private struct MusicTrack
	{
		public AudioClip track;
		public string id;
	}

	/// <summary>
	/// These values are only compared with each other, never used as numbers.
	/// </summary>
	private enum AudioSourceState
	{
		Stopped = 0,
		Playing = 10,
		FadingIn = 20,
		FadingOut = 30,
	}

	#endregion
}
