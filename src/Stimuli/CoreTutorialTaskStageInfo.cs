/*
 * Declares the editor-configurable battery stage for the core tutorial task. Class attributes give
 * each field its label and default, and DisplayInputField properties hold the chosen values. Two
 * static methods build the dropdown lists for the resource provider and for the tutorial. An
 * optional nested configuration object can also be chosen in the editor, and
 * ShouldApplyConfiguration tells the caller whether anything other than the empty option was
 * picked.
 */
using System;
using System.Collections.Generic;
using BGC.Parameters;
using BGC.Study;
using CoreTutorial;
using static CoreStyle.StyledRoot;

namespace Stimuli
{
    /// <summary>
    /// The two enum dropdowns name GetResourceProviderType and GetTutorialType as the sources of
    /// their choices. Of the boolean settings, only UseMenuTransition defaults to true; the others
    /// default to false.
    /// </summary>
    [PropertyChoiceTitle("Core Tutorial Task", "CoreTutorialTask")]
    [PropertyChoiceInfo("Core Tutorial Task")]
    [BoolDisplay("ShowIncorrectAnswers", "Show Incorrect Answers", false)]
    [EnumDropdownDisplay("ResourceProvider", "Resource Provider", 0, "GetResourceProviderType")]
    [EnumDropdownDisplay("TutorialId", "Tutorial List Selector", 0, "GetTutorialType")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Core Tutorial Task")]
    [StringFieldDisplay("TaskResourceId", "Task Resource Id", "core_tutorial")]
    [StringFieldDisplay("TaskResourceDataURL", "Task Resource Data URL", "")]
    [StringFieldDisplay("ResourceSetId", "ResourceSet Id", "default")]
    [StringFieldDisplay("ImageSetProviderId", "ImageSetProvider Id", "default")]
    [StringFieldDisplay("SplashScreenText", "Splash Screen Text", "")]
    [DoubleFieldDisplay("SplashScreenTextSizeScale", "Splash Screen Text Size Scale", 1)]
    [BoolDisplay("DisableCameraAndLights", "Disable Scene Camera and Lights", false)]
    [BoolDisplay("LoadInParallel", "Load In Parallel with Next Stage", false)]
    [BoolDisplay("UseMenuTransition", "Animation Transition Into Task", true)]
    public class CoreTutorialTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Core Tutorial Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel; 

        [DisplayInputField("ResourceProvider")] 
        public CoreStyle.StyledRoot.ResourceProviderType ResourceProvider { get; set; }

        /// <summary>
        /// Lists the three provider values by hand, pairing each enum member's integer value with a
        /// label. A ResourceProviderType member that has no row here does not appear in the
        /// dropdown.
        /// </summary>
        public static List<ValueNamePair> GetResourceProviderType() {
            return new List<ValueNamePair>
            {
                new ValueNamePair((int)ResourceProviderType.Default, "Default"),
                new ValueNamePair((int)ResourceProviderType.Adhd, "Adhd"),
                new ValueNamePair((int)ResourceProviderType.AdhdNew, "AdhdNew"),
            };
        }

        [DisplayInputField("TutorialId")] 
        public CoreTutorialTaskConfig.TutorialID TutorialId { get; set; }

        /// <summary>
        /// Defaults to "core_tutorial" through the StringFieldDisplay attribute on the class.
        /// </summary>
        [DisplayInputField("TaskResourceId")] 
        public string TaskResourceId { get; set; }

        /// <summary>
        /// Defaults to an empty string through the class attribute.
        /// </summary>
        [DisplayInputField("TaskResourceDataURL")] 
        public string TaskResourceDataURL { get; set; }

        [DisplayInputField("ShowIncorrectAnswers")]
        public bool ShowIncorrectAnswers { get; set; }

        [DisplayInputField("ResourceSetId")] 
        public string ResourceSetId { get; set; }

        [DisplayInputField("ImageSetProviderId")] 
        public string ImageSetProviderId { get; set; } 

        [DisplayInputField("UseMenuTransition")] 
        public bool UseMenuTransition { get; set; } 

        [DisplayInputField("DisableCameraAndLights")]
        public bool DisableCameraAndLights { get; set; }

        /// <summary>
        /// The label on this setting describes it as loading in parallel with the next stage.
        /// </summary>
        [DisplayInputField("LoadInParallel")]
        public bool LoadInParallel { get; set; }

        /// <summary>
        /// AppendSelection offers two choices in the editor: the empty options type or
        /// CoreTutorialConfigurationOptions. The group info text says choosing the latter acts the
        /// same as adding a global configuration stage with core tutorial options.
        /// </summary>
        [PropertyGroupTitle("Global Tutorial Configuration", "BatteryStageConfiguration")]
        [PropertyGroupInfo("Globally sets additional configuration for tutorials. This is the same as adding a Global: Configuration Options stage with Core Tutorial Options")]
        [AppendSelection(typeof(CoreTutorialEmptyConfigurationOptions), typeof(CoreTutorialConfigurationOptions))]
        public IBatteryStageConfiguration BatteryStageConfiguration { get; set; }

        /// <summary>
        /// Returns true whenever the property holds anything other than
        /// CoreTutorialEmptyConfigurationOptions. A null value also makes the is-test false, so
        /// null yields true as well.
        /// </summary>
        public bool ShouldApplyConfiguration => !(BatteryStageConfiguration is CoreTutorialEmptyConfigurationOptions);

        /// <summary>
        /// Builds the list by hand rather than from Enum.GetValues, so a label can differ from its
        /// enum name. For example, NBackN1 shows as "n-Back n1", PasatPlus as "PASAT+" and RApm as
        /// "RAPM". Each pair stores the member's integer value, and the rows appear in the dropdown
        /// in the order written here. A TutorialID member without a row does not appear at all.
        /// </summary>
        public static List<ValueNamePair> GetTutorialType() {

            return new List<ValueNamePair> {
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.None,"None"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.CancellationDog,"Cancellation Dog"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.CancellationCat,"Cancellation Cat"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.CancellationLetter,"Cancellation Letter"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.CancellationMixed,"Cancellation Mixed"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.CorsiSwipe,"Corsi Swipe"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.CorsiTap,"Corsi Tap"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.CorsiPracticeSimple,"Corsi Practice Simple"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.Flanker,"Flanker"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.GoNoGoNonGamifiedSpatial,"GoNoGo NonGamified Spatial"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.GoNoGoNonGamifiedSpatialADHD,"GoNoGo NonGamified Spatial ADHD"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.GoNoGoNonGamifiedNonspatial,"GoNoGo NonGamified Nonspatial"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.GoNoGoRT,"GoNoGo RT"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.KnowledgeBuilder,"Knowledge Builder"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.LetterNumberSpan,"Letter Number"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.LetterNumberSpanADHD,"Letter Number ADHD"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.MathFluency,"Math Fluency"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.MentalRotation,"Mental Rotation"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.Millhill,"Millhill"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.MOT,"MOT"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.NBackN1,"n-Back n1"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.NBackN2,"n-Back n2"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.NBackN3,"n-Back n3"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.NBackCircleN1,"n-Back Circles n1"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.NBackCircleN2,"n-Back Circles n2"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.NBackCircleN3,"n-Back Circles n3"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.PaperFolding,"Paper Folding"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.PasatPlus,"PASAT+"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.RApm,"RAPM"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.ReadingSpeed,"Reading Speed"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.RuleSwitchColor,"Rule Switch Color"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.RuleSwitchShape,"Rule Switch Shape"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.RuleSwitchLetter,"Rule Switch Letter"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.RuleSwitchNumber,"Rule Switch Number"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.RuleSwitchColorShapeMixed,"Rule Switch Color/Shape Mixed"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.RuleSwitchLetterNumberMixed,"Rule Switch Letter/Number Mixed"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.Shipley,"Shipley"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.Ucmrt,"UCMRT"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.UfovFace,"UFOV Face"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.UfovMixed,"UFOV Mixed"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.UfovStar,"UFOV Star"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.UfovDistractor,"UFOV Distractor"),
                new ValueNamePair((int)CoreTutorialTaskConfig.TutorialID.VerbalKnowledge,"Verbal Knowledge"),
            };
        }
    }
}
