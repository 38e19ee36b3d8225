/*
 * Defines the settings the progression controller reads. The attributes give each field's label
 * and default value for the parameter editor. The AppendSelection lists name the concrete types
 * that can be chosen for the end-of-level screen, the end-of-session screen and the debug group.
 */
using BGC.Parameters;
using UnityEngine;

namespace ADHD.Progression.PART
{
    [PropertyChoiceTitle("ADHD", "AdhdProgressionControllerProperties")]
    [StringFieldDisplay("ProgressionSessionId", "Session ID in Progression Scheme", "session1")]
    [StringFieldDisplay("ProgressSaveKey", "Progression Data Save Key", "AdhdProgress")]
    [BoolDisplay("IsGamified", "Is Gamified?", true)]
    public class AdhdProgressionControllerProperties : CommonPropertyGroup,
        Stimuli.IProgressionControllerProperties
    {
        /// <summary>
        /// Fixed rather than configurable. The controller uses this name to load the scene, find it
        /// and map it to its context.
        /// </summary>
        public string ProgressionSceneName => "AdhdProgressionPersistentScene";

        /// <summary>
        /// Must match a session id in the progression scheme; it selects the steps shown and the
        /// saved progress cleared at startup.
        /// </summary>
        [DisplayInputField("ProgressionSessionId")]
        public string ProgressionSessionId { get; set; }

        /// <summary>
        /// Player-data key under which all progression progress is loaded and saved.
        /// </summary>
        [DisplayInputField("ProgressSaveKey")] public string ProgressSaveKey { get; set; }

        [DisplayInputField("IsGamified")] public bool IsGamified { get; set; }

        /// <summary>
        /// These choices match the controller's end-of-level switch. A null value falls back to the
        /// default screen with an error log.
        /// </summary>
        [AppendSelection(
            typeof(AdhdProgressionDefaultEndLevelScreen),
            typeof(AdhdProgressionNoEndLevelScreen),
            typeof(AdhdSuccessFailEndLevelScreen)
        )]
        [PropertyGroupTitle("End of Level Screen Properties", "")]
        public IAdhdProgressionEndLevelScreenProperties EndLevelScreenProperties { get; set; }

        [AppendSelection(
            typeof(AdhdProgressionDefaultEndSessionScreen),
            typeof(AdhdProgressionNoEndSessionScreen)
        )]
        [PropertyGroupTitle("End of Session Screen Properties", "")]
        public IAdhdProgressionEndSessionScreenProperties EndSessionScreenProperties { get; set; }
        
        /// <summary>
        /// The two numbers feed the progress bar in every UI config the controller builds.
        /// </summary>
        [DisplayPropertyGroupInline("EndSessionProperties", "End of Session Properties")]
        public AdhdProgressionEndSessionProperties EndSessionProperties{ get; set; }

        /// <summary>
        /// Choosing the debug group with ResetSavedData set clears all saved progress when the
        /// controller is constructed.
        /// </summary>
        [PropertyGroupTitle("Debug Options", "")]
        [AppendSelection(
            typeof(AdhdProgressionNullGroup),
            typeof(AdhdProgressionDebugPropertiesGroup))]
        public CommonPropertyGroup DebugOptions { get; set; }
    }

    [PropertyChoiceTitle("End of Session Properties", "AdhdProgressionEndSessionProperties")]
    [IntFieldDisplay("ProgressBarCurrentSession", "Progress Bar: Current Session #", 0)]
    [IntFieldDisplay("ProgressBarMaxSession", "Progress Bar: Max Session #", 20)]
    public class AdhdProgressionEndSessionProperties : CommonPropertyGroup
    {
        [DisplayInputField("ProgressBarCurrentSession")]
        public int ProgressBarCurrentSession { get; set; }
        [DisplayInputField("ProgressBarMaxSession")]
        public int ProgressBarMaxSession { get; set; }
    }

    [PropertyChoiceTitle("None", "None")]
    public class AdhdProgressionNullGroup : CommonPropertyGroup
    {
    }

    [PropertyChoiceTitle("Enable Debug", "AdhdProgressionDebugPropertiesGroup")]
    [BoolDisplay("ResetSavedData", "Reset Saved Data", false)]
    public class AdhdProgressionDebugPropertiesGroup : CommonPropertyGroup
    {
        /// <summary>
        /// Off by default; when on, it wipes progress for every session, not just the configured
        /// one.
        /// </summary>
        [DisplayInputField("ResetSavedData")]
        public bool ResetSavedData { get; set; }
    }
}
