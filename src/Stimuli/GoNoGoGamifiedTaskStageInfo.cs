/*
 * Defines the settings for the gamified GoNoGo stage. It extends the plain GoNoGo stage settings
 * with a gamified property group and two sound switches, both on by default through their
 * BoolDisplay attributes. It also supplies the asset bundles the stage loads. The environment and
 * player-prefab bundles are static, so every instance of this stage hands out the same two bundle
 * objects.
 */
using System;
using BGC.Audio;
using BGC.Parameters;
using BGC.Utility;
using GoNoGoGamified;
using TaskCore;
using UnityEngine;
using Downloadable;


/*
 * A class to house parameters to use when running the GoNoGo task.
 */
namespace Stimuli
{
    [PropertyChoiceTitle("GoNoGo Gamified Task", "GoNoGoGamifiedTask")]
    [PropertyChoiceInfo("GoNoGo Gamified Task")]
    [StringFieldDisplay(nameof(StageLabel), "Stage Label", "GoNoGo Gamified Task")]
    [BoolDisplay(nameof(PlayCollectibleAppearSound), "Play Collectible Appear Sound", true)]
    [BoolDisplay(nameof(PlayClickSound), "Play Click Sound", true)]
    public class GoNoGoGamifiedTaskStageInfo : GoNoGoTaskStageInfo, IGamifiedTaskStageInfo, IEnvironmentBundle, IPlayerPrefabBundle
    {
        [PropertyGroupTitle("Gamified Task Properties", "")] [AppendSelection(typeof(GoNoGoGamifiedPropertyGroup))] 
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }
		
        /// <summary>
        /// Static and shared, so changing a field of this object changes it for every stage
        /// instance that returns it.
        /// </summary>
        private static readonly DownloadableAssetBundle _defaultEnvironment = new DownloadableAssetBundle()
        {
            BundleName = "gonogodefaultenvironment",
            DisplayName = "Environment"
        };
        public DownloadableAssetBundle EnvironmentAssetBundle => _defaultEnvironment;
        
        private static readonly DownloadableAssetBundle _playerPrefabLearner = new DownloadableAssetBundle()
        {
            BundleName = "playerprefablearner",
            DisplayName = "Environment"
        };
        public DownloadableAssetBundle PlayerPrefabLearnerAssetBundle => _playerPrefabLearner;
        
        /// <summary>
        /// Lowercases the name with the invariant culture, so "Learner" and "LEARNER" both return
        /// the learner bundle. Any other name throws ArgumentException, and a null name throws
        /// before the switch is reached.
        /// </summary>
        public DownloadableAssetBundle GetPlayerPrefabBundle(string playerName)
        {
            switch (playerName.ToLowerInvariant())
            {
                case "learner":
                    return _playerPrefabLearner;
                default:
                    throw new ArgumentException($"Player prefab {playerName} is not a known prefab.");
            }
        }

        // This value controls whether to play a sound when the collectible appears.
        [DisplayInputField(nameof(PlayCollectibleAppearSound))]
        public bool PlayCollectibleAppearSound { get; set; }
        
        // This value controls whether to play a sound when the character clicks on the card.
        [DisplayInputField(nameof(PlayClickSound))]
        public bool PlayClickSound { get; set; }

        /// <summary>
        /// Returns true for this stage whatever its property values are.
        /// </summary>
        public override bool IsVSyncRequired()
        {
            return true;
        }
    }
}
