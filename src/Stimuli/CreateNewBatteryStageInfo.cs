/*
 * Lets the battery editor create a new stage by picking one stage info type for the Stage
 * property. Stage is either built fresh or filled from an existing stage's saved data. Reset and
 * PopulateFrom both find the Stage property by reflection and hand it to BGC.Parameters extension
 * methods, which do the construction or the deserialization.
 */
using BGC.Parameters;
using Integrations.EyeTracker;
using SimpleStimulusResponse.PART;
using Stimuli.PL;
using Stimuli.Pod;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// PropertyGroupTitle names the whole group, while PropertyChoiceTitle gives the label this
    /// class carries when it is listed as one choice among others.
    /// </summary>
    [PropertyGroupTitle("New Battery Stage")]
    [PropertyChoiceTitle("Custom")]
    public class CreateNewBatteryStageInfo : CommonPropertyGroup
    {
        /// <summary>
        /// The attribute lists each stage info type that can be picked for Stage. The list mixes
        /// generic battery stages, sub-battery and parallel-block controls, and task stages from
        /// the ACT, XRPsys and other namespaces. Stage itself is typed as BatteryStageInfo.
        /// </summary>
        [AppendSelection(typeof(NewAssessmentStageInfo), typeof(NewPLAssessmentStageInfo), typeof(CreateNewPodStageInfo),
            typeof(AddSharedAssessmentStageInfo), typeof(CloneBatteryStageInfo), typeof(SubBatteryStageInfo),
            typeof(ConditionalSubBatteryStageInfo), typeof(HubBatteryStageInfo), typeof(ProgressionSubBatteryStageInfo),
            typeof(BeginParallelStageInfo), typeof(EndParallelStageInfo), typeof(InstructionsStageInfo),
            typeof(SurveyStageInfo), typeof(InputStageInfo), typeof(ScriptStageInfo), typeof(BreakStageInfo),
            typeof(ReportStageInfo), typeof(ConfigurationStageInfo), typeof(ConfigureSkinStageInfo),
            typeof(PlatformLocalizationStageInfo), typeof(LanguageRegionSelectionStageInfo), typeof(LanguageBatteryStage),
            typeof(IncrementProgressStageInfo), typeof(SessionTimerStageInfo), typeof(CoreTutorialTaskStageInfo),
            typeof(CoreTroStageInfo), typeof(ACT.TrailMaking.TrailMakingInstructionsStageInfo),
            typeof(ACT.TrailMaking.TrailMakingDemonstrationStageInfo), typeof(ACT.TrailMaking.TrailMakingTaskStageInfo),
            typeof(ACT.WordList.WordListInstructionsStageInfo), typeof(ACT.WordList.WordListShowWordsStageInfo),
            typeof(ACT.WordList.WordListRecallStageInfo), typeof(ACT.WordList.WordListRecognitionStageInfo),
            typeof(ACT.WordList.WordListPlayAudioStageInfo), typeof(ACT.WordList.WordListWordPairStageInfo),
            typeof(ACT.WordList.WordListWordPairRecallStageInfo), typeof(ACT.WordList.WordListBostonImagesStageInfo),
            typeof(ACT.WordList.WordListMultipleChoiceStageInfo), typeof(ACT.Drawing.DrawingInstructionsStageInfo),
            typeof(ACT.Drawing.DrawingCopyStageInfo), typeof(ACT.Drawing.DrawingFreehandStageInfo),
            typeof(ACT.Question.QuestionSingleStageInfo), typeof(ACT.Question.QuestionMultiStageInfo),
            typeof(TestAudioStageInfo), typeof(DogsAndMonkeysStageInfo), typeof(CorsiBlocksStageInfo),
            typeof(MatrixReasoningStageInfo), typeof(PipesStageInfo), typeof(SpaceRaceStageInfo),
            typeof(SpaceRaceTutorialStageInfo), typeof(AvdatStageInfo), typeof(ReadingSpeedStageInfo),
            typeof(CancellationTaskStageInfo), typeof(LetterNumberStageInfo), typeof(FlankerStageInfo),
            typeof(NBackStageInfo), typeof(RuleSwitchStageInfo), typeof(PasatPlusStageInfo), typeof(MNReadTaskStageInfo),
            typeof(NewMNReadTaskStageInfo), typeof(ChegssTaskStageInfo), typeof(MuriHubTaskStageInfo),
            typeof(DmccAxCptTaskStageInfo), typeof(DmccCuedTaskSwitchingTaskStageInfo), typeof(DmccSternbergTaskStageInfo),
            typeof(DmccStroopTaskStageInfo), typeof(DalbeViaTaskStageInfo), typeof(LanneVoTaskStageInfo),
            typeof(VelveTorTaskStageInfo), typeof(Back2TaskStageInfo), typeof(MuriMultiTaskStageInfo),
            typeof(MatchToSampleTaskStageInfo), typeof(NewMuriStarterTaskStageInfo), typeof(NewMuriHubTaskStageInfo),
            typeof(NewDmccAxCptTaskStageInfo), typeof(NewDmccCuedTaskSwitchingTaskStageInfo),
            typeof(NewDmccSternbergTaskStageInfo), typeof(NewDmccStroopTaskStageInfo), typeof(NewDalbeViaTaskStageInfo),
            typeof(NewLanneVoTaskStageInfo), typeof(NewVelveTorTaskStageInfo),
            typeof(NewBack2TaskStageInfo), typeof(NewMuriMultiTaskStageInfo), typeof(CoreKnowledgeBuilderTaskStageInfo),
            typeof(CoreSpanTaskStageInfo), typeof(CoreNBackTaskStageInfo),
            typeof(RecollectSpanTaskStageInfo), typeof(RecollectSpanGamifiedTaskStageInfo),
            typeof(RecollectNBackGamifiedTaskStageInfo),
            typeof(EFMatHubTaskStageInfo), typeof(EFMatFlankerTaskStageInfo), typeof(EFMatCountermandingTaskStageInfo),
            typeof(EFMatRuleSwitchTaskStageInfo), typeof(EFMatCancellationTaskStageInfo), typeof(EFMatMagnitudeTaskStageInfo),
            typeof(EFMatStroopTaskStageInfo), typeof(EFMatCorsiTaskStageInfo), typeof(EFMatCorsiDistractorTaskStageInfo),
            typeof(EFMatNumberLineTaskStageInfo), typeof(EFMatPasatTaskStageInfo), typeof(EFMatFluencyTaskStageInfo),
            typeof(VideoTaskStageInfo), typeof(SimpleStimulusResponseTaskStageInfo), typeof(MotTaskStageInfo),
            typeof(UfovTaskStageInfo), typeof(GaborContourTaskStageInfo), typeof(GaborContourTutorialStageInfo),
            typeof(VisionResultsStageInfo), typeof(ER40StageInfo),
            typeof(AmbientNoiseStageInfo),
            typeof(AmbientNoiseFollowupStageInfo), typeof(SunAndMoonStageInfo), typeof(UFOStageInfo),
            typeof(TriangleTraceStageInfo), typeof(KBStageInfo),
            typeof(PolyRulesTaskStageInfo), typeof(PolyRulesGamifiedTaskStageInfo), typeof(GoNoGoTaskStageInfo),
            typeof(GoNoGoGamifiedTaskStageInfo), typeof(CoreGiltTaskStageInfo), typeof(CoreEVTTaskStageInfo),
            typeof(EyeTrackingStartStageInfo), typeof(EyeTrackingStopStageInfo), typeof(SkinningTaskStageInfo),
            typeof(EyeTrackingVRCalibrationStageInfo), typeof(XRPsysBaseStageInfo),
            typeof(XRPsysAcuityTaskStageInfo), typeof(XRPsysPerimetryTaskStageInfo), typeof(XRPsysMNReadTaskStageInfo),
            typeof(XRPsysGlobalMotionTaskStageInfo), typeof(XRPsysCSFTaskStageInfo),
            typeof(XRPsysFixationStabilityTaskStageInfo), typeof(XRPsysTrailMakingTaskStageInfo),
            typeof(RdkTesterStageInfo))]
        public BatteryStageInfo Stage { get; set; }

        /// <summary>
        /// Builds a new internal property group for Stage through the
        /// ConstructNewInternalPropertyGroup extension.
        /// </summary>
        public void Reset()
        {
            // The property is looked up by the string "Stage", so renaming the property without
            // changing this string makes GetProperty return null.
            this.ConstructNewInternalPropertyGroup(GetType().GetProperty("Stage"));
        }

        /// <summary>
        /// Fills Stage from an existing stage's UI info. The stage's data is read with
        /// Internal_GetSerializedData and deserialized into this group's Stage property, instead of
        /// info.StageInfo being assigned to it.
        /// </summary>
        public void PopulateFrom(BatteryStageUIInfo info)
        {
            // info and info.StageInfo are dereferenced directly, so both must be non-null, and the
            // same "Stage" name lookup as in Reset applies here.
            this.DeserializeInternalPropertyGroup(GetType().GetProperty("Stage"),
                info.StageInfo.Internal_GetSerializedData());
        }
    }
}
