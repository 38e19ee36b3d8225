/*
 * Scene references for this task's stimulus view: the images, the word item view, and the audio
 * mixer and sources for word and mask sound.
 */
using Chegss;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using NewMuri.Core;

using Color = UnityEngine.Color;
using Image = UnityEngine.UI.Image;

namespace Chegss
{
    public class ChegssStimulusViewElements : CoreStimulusViewElements
    {

        /// images
        public Transform imageContainer;

        /// audio
        public AudioMixer audioMixer;
        public ChegssStimulusItemViewElements stim; //word
        public AudioSource wordAudioSource;
        public AudioSource maskAudioSource;

        public Image[] images;


        private void Awake()
        {
            // Awake runs when the object loads, so the inherited container starts hidden until the
            // view shows it.
            container.gameObject.SetActive(false);
        }
    }
}
