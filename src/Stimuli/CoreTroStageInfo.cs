/*
 * Declares the editor-configurable battery stage for the Core Tro task. The class attributes give
 * each field its label and default value, and the DisplayInputField properties hold the values the
 * user enters. Two static methods supply the dropdown choices: GetTroType builds them from the
 * CoreTroId enum, and GetSharedImageType builds them from the shared image manifest.
 * SharedImagesAssetBundle exposes the manifest's asset bundle so callers do not have to go through
 * the manifest themselves.
 */
using System;
using System.Collections.Generic;
using BGC.Parameters;
using BGC.Study;
using Downloadable;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// Each display attribute's first argument is a key that matches the DisplayInputField key on
    /// one of the properties below, and that key is how a field is paired with its property. For
    /// the two dropdowns, the last argument names the static method on this class that lists their
    /// choices.
    /// </summary>
    [PropertyChoiceTitle("Core Tro", "CoreTro")]
    [PropertyChoiceInfo("Core Tro")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Core Tro")]
    [StringFieldDisplay("ResourceSetId", "ResourceSet Id", "default")]
    [StringFieldDisplay("ImageSetProviderId", "ImageSetProvider Id", "default")]
    [StringFieldDisplay("SplashScreenText", "Splash Screen Text", "")]
    [DoubleFieldDisplay("SplashScreenTextSizeScale", "Splash Screen Text Size Scale", 1)]
    [DoubleFieldDisplay("VerticalOffset", "Vertical Offset", 0)]
    [DoubleFieldDisplay("WidthScale", "Width Scale", 1)]
    [EnumDropdownDisplay("TroId", "Tro List Selector", 0, "GetTroType")]
    [StringFieldDisplay("SharedImageList", "Shared Image List", "")]
    [StringDropdownDisplay("SharedImageId", "Shared Image List Selector", null, false, "GetSharedImageType")]
    public class CoreTroStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Core Tro";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// Returns the same fixed identifier on every read, because each read builds a new Guid
        /// from one constant literal.
        /// </summary>
        public override Guid TaskId => new Guid("89a23b4b-44f5-418e-9e24-0e1c0311df55");

        [DisplayInputField("ResourceSetId")] 
        public string ResourceSetId { get; set; }

        [DisplayInputField("ImageSetProviderId")] 
        public string ImageSetProviderId { get; set; }

        [DisplayPropertyGroupInline("Tro Image", "Tro Image Override")]
        public DownloadableImageFile TroImageOverride { get; set; }

        /// <summary>
        /// This setting sits next to TroImageOverride, and its label says it applies only to that
        /// override image.
        /// </summary>
        [DisplayPropertyGroupInline("ImageFitterOptions", "Image Fitter Options (only used for Tro Image Override)")]
        public CoreTro.ImageFitterOptions FitterOptions { get; set; }

        [DisplayInputField("SplashScreenText")]
        public string SplashScreenText { get; set; }

        /// <summary>
        /// Uses DisplayInputFieldKey with the same "SplashScreenText" key as SplashScreenText, so
        /// this property is tied to that same field rather than to an attribute of its own.
        /// </summary>
        [DisplayInputFieldKey("SplashScreenText")]
        public string SplashScreenTextKey { get; set; }

        [DisplayInputField("SplashScreenTextSizeScale")]
        public double SplashScreenTextSizeScale { get; set; }

        [DisplayInputField("VerticalOffset")]
        public double VerticalOffset { get; set; }

        [DisplayInputField("WidthScale")]
        public double WidthScale { get; set; }

        [DisplayInputField("TroId")]
        public CoreTro.CoreTroId TroId { get; set; }

        [DisplayInputField("SharedImageList")]
        public string SharedImageList { get; set; }
        
        [DisplayInputField("SharedImageId")]
        public string SharedImageId { get; set; }

        /// <summary>
        /// Nothing is stored on the stage: each read returns whatever AssetBundle
        /// SharedImageManifest currently holds, so every instance of this stage sees the same
        /// bundle.
        /// </summary>
        public DownloadableAssetBundle SharedImagesAssetBundle => SharedImageManifest.AssetBundle;

        /// <summary>
        /// Produces one pair per CoreTroId member in the order Enum.GetValues returns them. Each
        /// pair holds the member's integer value and its name with every underscore replaced by a
        /// hyphen, so a member named A_B would show as "A-B".
        /// </summary>
        public static List<ValueNamePair> GetTroType() {
            var output = new List<ValueNamePair>();
            var types = Enum.GetValues(typeof(CoreTro.CoreTroId));

            foreach (var type in types)
                output.Add(new ValueNamePair((int)type, type.ToString().Replace('_', '-')));

            return output;
        }

        public static List<string> GetSharedImageType() {
            // The list starts with an empty string so that the first dropdown choice is blank,
            // ahead of the names read from SharedImageManifest.Instance.
            var output = new List<string>{ "" };
            output.AddRange(SharedImageManifest.Instance.GetSharedImageNames());
            return output;
        }
    }
}
