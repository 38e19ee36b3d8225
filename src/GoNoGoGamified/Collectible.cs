using System;
using GoNoGo;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace GoNoGoGamified
{
    /// <summary>
    /// A collectible shape in the game: labelled with its shape, tapped through its button (or
    /// the tutorial), optionally with a timer bar and an appear sound. A tap plays the manager's
    /// click sound and reports the collectible.
    /// </summary>
    public class Collectible : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private TMP_Text label;

        public event Action<Collectible> Clicked;

        public bool ShowsTimerBar { get; private set; }
        public bool IsPaused { get; private set; }

        public void Setup(GoNoGoCollectibleStimulus stimulus, bool showStimTimer, GoNoGoGameSoundAsset soundAsset, bool playAppearSound, float shapeVolumeScale)
        {
            label.text = stimulus.ShapeBuildInstructions.ToString();
            ShowsTimerBar = showStimTimer;
            button.onClick.AddListener(Click);
            if (playAppearSound)
            {
                soundAsset.PlayOneShotAudio(soundAsset.collectibleAppear, soundAsset.collectibleAppearVolume * shapeVolumeScale);
            }
        }

        public void Click()
        {
            if (IsPaused)
            {
                return;
            }
            GetComponentInParent<CollectibleManager>()?.PlayClickSound();
            Clicked?.Invoke(this);
        }

        public void Pause(bool b)
        {
            IsPaused = b;
            button.interactable = !b;
        }
    }
}
