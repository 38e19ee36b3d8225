/*
 * Holds a battery's name, description and ordered stage list as a property group, so its editor
 * fields and JSON keys come from the attributes on its properties. The two constructors with
 * arguments build a battery in code: the shorter one passes an empty description to the longer,
 * which copies the given stages into a new list. StageCount reads the live list, so it follows any
 * later change to Stages.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// A battery: a named list of stages that BatteryManager runs in order. Battery files under
    /// &lt;data&gt;/Batteries/ hold it as JSON ({"Name", "Description", "Stages": [...]}, each stage
    /// with its "Type"); Stages may hold the stage types listed on it.
    /// </summary>
    [StringFieldDisplay("Name", "Name", "")]
    [StringFieldDisplay("Description", "Description", "")]
    public class BatteryInfo : CommonPropertyGroup
    {
        /// <summary>
        /// Bound to the class's "Name" field display, whose default is an empty string; the same
        /// holds for Description below.
        /// </summary>
        [DisplayInputField("Name")]
        public string Name { get; set; }

        [DisplayInputField("Description")]
        public string Description { get; set; }

        /// <summary>
        /// The initializer keeps Stages non-null for a battery built without arguments. The
        /// editor's choices for a new stage are the types named in AppendAddition.
        /// </summary>
        [PropertyGroupList("Stages", true)]
        [AppendAddition(typeof(SubBatteryStageInfo), typeof(ConditionalSubBatteryStageInfo), typeof(HubBatteryStageInfo),
            typeof(ProgressionSubBatteryStageInfo), typeof(BeginParallelStageInfo), typeof(EndParallelStageInfo),
            typeof(InstructionsStageInfo), typeof(SurveyStageInfo), typeof(InputStageInfo), typeof(ScriptStageInfo),
            typeof(BreakStageInfo), typeof(ConfigurationStageInfo), typeof(ConfigureSkinStageInfo), typeof(IncrementProgressStageInfo),
            typeof(TestAudioStageInfo), typeof(NewMuriHubTaskStageInfo), typeof(NewDmccAxCptTaskStageInfo),
            typeof(NewDmccCuedTaskSwitchingTaskStageInfo), typeof(NewDmccSternbergTaskStageInfo),
            typeof(NewDmccStroopTaskStageInfo), typeof(NewLanneVoTaskStageInfo), typeof(NewVelveTorTaskStageInfo),
            typeof(NewBack2TaskStageInfo), typeof(NewMuriMultiTaskStageInfo), typeof(XRPsysCSFTaskStageInfo),
            typeof(SharedAssessmentStageInfo), typeof(KBStageInfo), typeof(ChegssTaskStageInfo),
            typeof(MatchToSampleTaskStageInfo), typeof(CoreKnowledgeBuilderTaskStageInfo), typeof(UfovTaskStageInfo),
            typeof(EFMatFluencyTaskStageInfo), typeof(EFMatCancellationTaskStageInfo), typeof(EFMatCorsiTaskStageInfo),
            typeof(EFMatNumberLineTaskStageInfo), typeof(EFMatPasatTaskStageInfo), typeof(EFMatHubTaskStageInfo),
            typeof(MotTaskStageInfo), typeof(EFMatRuleSwitchTaskStageInfo), typeof(DmccSternbergTaskStageInfo),
            typeof(MuriHubTaskStageInfo), typeof(DmccStroopTaskStageInfo), typeof(DmccCuedTaskSwitchingTaskStageInfo),
            typeof(LanneVoTaskStageInfo), typeof(VelveTorTaskStageInfo), typeof(MuriMultiTaskStageInfo),
            typeof(Back2TaskStageInfo), typeof(DmccAxCptTaskStageInfo), typeof(DalbeViaTaskStageInfo),
            typeof(CoreSpanTaskStageInfo), typeof(MARTTaskStageInfo), typeof(SMETTaskStageInfo),
            typeof(SOMListeningTaskStageInfo), typeof(GoNoGoTaskStageInfo), typeof(GoNoGoGamifiedTaskStageInfo),
            typeof(PolyRulesTaskStageInfo), typeof(PolyRulesGamifiedTaskStageInfo), typeof(MatrixReasoningStageInfo),
            typeof(Stimuli.Pod.PodInitializationStageInfo), typeof(VideoTaskStageInfo), typeof(RdkTesterStageInfo),
            typeof(GaborContourTutorialStageInfo), typeof(XRPsysBaseStageInfo), typeof(XRPsysAcuityTaskStageInfo),
            typeof(XRPsysGlobalMotionTaskStageInfo), typeof(XRPsysPerimetryTaskStageInfo),
            typeof(XRPsysFixationStabilityTaskStageInfo), typeof(XRPsysTrailMakingTaskStageInfo),
            typeof(MNReadTaskStageInfo), typeof(NewMNReadTaskStageInfo), typeof(XRPsysMNReadTaskStageInfo),
            typeof(SkinningTaskStageInfo), typeof(RecollectSpanGamifiedTaskStageInfo),
            typeof(RecollectNBackGamifiedTaskStageInfo), typeof(CoreNBackTaskStageInfo),
            typeof(FlankerStageInfo), typeof(ER40StageInfo), typeof(DogsAndMonkeysStageInfo), typeof(CoreTroStageInfo),
            typeof(SimpleStimulusResponse.PART.SimpleStimulusResponseTaskStageInfo))]
        public List<BatteryStageInfo> Stages { get; set; } = new List<BatteryStageInfo>();

        /// <summary>
        /// Counts the stages themselves, not how many will run, since each stage's precursor
        /// decides at run time whether it runs.
        /// </summary>
        public int StageCount => Stages.Count;

        /// <summary>
        /// Sets nothing, so Name and Description stay null until they are set or read from JSON.
        /// </summary>
        public BatteryInfo()
        {
        }

        /// <summary>
        /// For example, new BatteryInfo("Demo", a, b) gives Description "" and Stages [a, b]; with
        /// no stages the params array is empty, so Stages is an empty list.
        /// </summary>
        public BatteryInfo(string name, params BatteryStageInfo[] stages)
            : this(name, "", stages)
        {
        }

        public BatteryInfo(string name, string description, IEnumerable<BatteryStageInfo> stages)
        {
            Name = name;
            Description = description;
            // ToList copies, so adding to or removing from the caller's collection afterwards
            // leaves this battery's stages unchanged; a null collection makes ToList throw
            // ArgumentNullException.
            Stages = stages.ToList();
        }
    }
}
