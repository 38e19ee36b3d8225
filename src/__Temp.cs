// TEMP
namespace ACT.CustomSelection { internal class __NsDummy1 {} }
namespace ACT.Drawing { internal class __NsDummy2 {} }
namespace ACT.OpenInterval { internal class __NsDummy3 {} }
namespace ACT.QAAQ { internal class __NsDummy4 {} }
namespace ACT.Question { internal class __NsDummy5 {} }
namespace ACT.TrailMaking { internal class __NsDummy6 {} }
namespace ACT.Utility { internal class __NsDummy7 {} }
namespace ACT.WordList { internal class __NsDummy8 {} }
namespace ACT.YesNo { internal class __NsDummy9 {} }
namespace Audiometry { internal class __NsDummy10 {} }
namespace BGC.Audio { internal class __NsDummy11 {} }
namespace BGC.CapturePipeline { internal class __NsDummy12 {} }
namespace BGC.Core.DownloadManager { internal class __NsDummy13 {} }
namespace BGC.DS.DB { internal class __NsDummy14 {} }
namespace BGC.DataCollection { internal class __NsDummy15 {} }
namespace BGC.IO { internal class __NsDummy16 {} }
namespace BGC.Localization { internal class __NsDummy17 {} }
namespace BGC.MonoUtility { internal class __NsDummy18 {} }
namespace BGC.MonoUtility.Interpolation { internal class __NsDummy19 {} }
namespace BGC.Parameters { internal class __NsDummy20 {} }
namespace BGC.Parameters.Exceptions { internal class __NsDummy21 {} }
namespace BGC.Parameters.ParamObjects { internal class __NsDummy22 {} }
namespace BGC.Parameters.Property { internal class __NsDummy23 {} }
namespace BGC.Parameters.View { internal class __NsDummy24 {} }
namespace BGC.Percept { internal class __NsDummy25 {} }
namespace BGC.Percept.DAQ { internal class __NsDummy26 {} }
namespace BGC.Reports { internal class __NsDummy27 {} }
namespace BGC.Scripting { internal class __NsDummy28 {} }
namespace BGC.Scripting.Exceptions { internal class __NsDummy29 {} }
namespace BGC.Scripting.Members { internal class __NsDummy30 {} }
namespace BGC.Scripting.Members.EyeTracking { internal class __NsDummy31 {} }
namespace BGC.Settings { internal class __NsDummy32 {} }
namespace BGC.Study { internal class __NsDummy33 {} }
namespace BGC.Study.Patients { internal class __NsDummy34 {} }
namespace BGC.UI.Dialogs { internal class __NsDummy35 {} }
namespace BGC.UI.Overlay { internal class __NsDummy36 {} }
namespace BGC.UI.Panels { internal class __NsDummy37 {} }
namespace BGC.Users { internal class __NsDummy38 {} }
namespace BGC.Utility { internal class __NsDummy39 {} }
namespace BGC.Utility.FileBrowser { internal class __NsDummy40 {} }
namespace Cognitive { internal class __NsDummy41 {} }
namespace Cognitive.CorsiBlocks { internal class __NsDummy42 {} }
namespace Cognitive.DogsAndMonkeys { internal class __NsDummy43 {} }
namespace Core.DownloadManager { internal class __NsDummy44 {} }
namespace CoreSessionTimer { internal class __NsDummy45 {} }
namespace DMCC.Starter { internal class __NsDummy46 {} }
namespace DMCC.Task { internal class __NsDummy47 {} }
namespace DSI { internal class __NsDummy48 {} }
namespace Downloadable { internal class __NsDummy49 {} }
namespace Integrations.EyeTracker { internal class __NsDummy50 {} }
namespace JALTANEX.Flanker { internal class __NsDummy51 {} }
namespace JALTANEX.SimonSquared { internal class __NsDummy52 {} }
namespace JALTANEX.Starter { internal class __NsDummy53 {} }
namespace JALTANEX.StroopSquared { internal class __NsDummy54 {} }
namespace JALTANEX.Task { internal class __NsDummy55 {} }
namespace KnowledgeBuilder { internal class __NsDummy56 {} }
namespace Lameback { internal class __NsDummy57 {} }
namespace Localization { internal class __NsDummy58 {} }
namespace MURI.Multi { internal class __NsDummy59 {} }
namespace MURI.Starter { internal class __NsDummy60 {} }
namespace MURI.Task { internal class __NsDummy61 {} }
namespace MoreMountains.Feedbacks { internal class __NsDummy62 {} }
namespace MuriMulti.Starter { internal class __NsDummy63 {} }
namespace PART.AssessmentSystem { internal class __NsDummy64 {} }
namespace PART.Assessments { internal class __NsDummy65 {} }
namespace PART.BITesting { internal class __NsDummy66 {} }
namespace PL { internal class __NsDummy67 {} }
namespace PL.LandoltC { internal class __NsDummy68 {} }
namespace PL.Periphery { internal class __NsDummy69 {} }
namespace PL.TL { internal class __NsDummy70 {} }
namespace Pod { internal class __NsDummy71 {} }
namespace Pod.Periphery { internal class __NsDummy72 {} }
namespace Pod.VisualAcuity { internal class __NsDummy73 {} }
namespace PodLuminanceCalibration { internal class __NsDummy74 {} }
namespace PodVisionCalibration { internal class __NsDummy75 {} }
namespace PolyRules { internal class __NsDummy76 {} }
namespace REABX { internal class __NsDummy77 {} }
namespace ScriptableObjectDataContainer { internal class __NsDummy78 {} }
namespace Serialization { internal class __NsDummy79 {} }
namespace Serialization.TranslationLayers { internal class __NsDummy80 {} }
namespace ServiceLocator { internal class __NsDummy81 {} }
namespace SimpleStimulusResponse.PART { internal class __NsDummy82 {} }
namespace SpaceRace { internal class __NsDummy83 {} }
namespace SpatialRelease { internal class __NsDummy84 {} }
namespace Stimuli { internal class __NsDummy85 {} }
namespace Stimuli.PL { internal class __NsDummy86 {} }
namespace Stimuli.Pod { internal class __NsDummy87 {} }
namespace Stimuli.Transforms { internal class __NsDummy88 {} }
namespace Study { internal class __NsDummy89 {} }
namespace TaskPattern { internal class __NsDummy90 {} }
namespace UI { internal class __NsDummy91 {} }
namespace XRPsys { internal class __NsDummy92 {} }
// TEMP
namespace Stimuli.PL { public partial class LocalPLAssessmentStageInfo { } }
namespace Stimuli.PL { public partial class PLAssessmentInfo { } }
namespace Stimuli.Pod { public partial class PodCustomSelectionStageInfo { } }
namespace Stimuli.Pod { public partial class PodInitializationStageInfo { } }
namespace Stimuli.Pod { public partial class PodOpenIntervalStageInfo { } }
namespace Stimuli.Pod { public partial class PodYesNoStageInfo { } }
public partial class AmbientNoiseFollowupStageInfo { }
public partial class AmbientNoiseStageInfo { }
public partial class AvdatStageInfo { }
public partial class BeginSessionElement { }
public partial class CancellationTaskStageInfo { }
public partial class ControlledStageInfo { }
public partial class CoreKnowledgeBuilderTaskStageInfo { }
public partial class CoreTroStageInfo { }
public partial class CorsiBlocksStageInfo { }
public partial class DalbeViaTaskStageInfo { }
public partial class DmccAxCptTaskStageInfo { }
public partial class DmccCuedTaskSwitchingTaskStageInfo { }
public partial class DmccSternbergTaskStageInfo { }
public partial class DmccStroopTaskStageInfo { }
public partial class DrawingBaseStageInfo { }
public partial class EFMatCancellationTaskStageInfo { }
public partial class EFMatCorsiDistractorTaskStageInfo { }
public partial class EFMatCountermandingTaskStageInfo { }
public partial class EFMatFluencyTaskStageInfo { }
public partial class EFMatHubTaskStageInfo { }
public partial class EFMatMagnitudeTaskStageInfo { }
public partial class EFMatNumberLineTaskStageInfo { }
public partial class EFMatPasatTaskStageInfo { }
public partial class EFMatStroopTaskStageInfo { }
public partial class FlankerStageInfo { }
public partial class KBStageInfo { }
public partial class LanneVoTaskStageInfo { }
public partial class LetterNumberStageInfo { }
public partial class MNReadTaskStageInfo { }
public partial class MessageSessionElement { }
public partial class MotTaskStageInfo { }
public partial class MuriHubTaskStageInfo { }
public partial class MuriMultiTaskStageInfo { }
public partial class NBackStageInfo { }
public partial class PLAssessmentInfo { }
public partial class PasatPlusStageInfo { }
public partial class PlatformStringInLineLocalizable { }
public partial class QuestionBaseStageInfo { }
public partial class RdkTesterStageInfo { }
public partial class ReportStageInfo { }
public partial class RuleSwitchStageInfo { }
public partial class ScriptedBeginSessionElement { }
public partial class SimpleStimulusResponseTaskStageInfo { }
public partial class SpaceRaceTutorialStageInfo { }
public partial class TrailMakingBaseStageInfo { }
public partial class UfovTaskStageInfo { }
public partial class VelveTorTaskStageInfo { }
public partial class VideoTaskStageInfo { }
public partial class WordListBaseStageInfo { }
namespace BACK2 { class __x{} } namespace ER40 { class __x{} } namespace BGC.UX { public static class StudyStatus {} } namespace UnityEngine.UIElements { class __x{} } namespace UnityEngine.Scripting { class __x{} }
public partial class Back2TaskStageInfo {}  public partial class ER40StageInfo{}
namespace BACK2.Task { class __x{} } namespace BACK2.Starter { class __x{} }
namespace ACT.Drawing { public partial class DrawingBaseStageInfo { } }
namespace CoreSessionTimer { public partial class SessionTimerManager { } }
namespace PL { public partial class YesNoTaskEngine { } }
namespace Pod { public partial class PodCustomSelectionTaskEngine { } }
namespace Pod { public partial class PodOpenIntervalTaskEngine { } }
namespace Pod { public partial class PodYesNoTaskEngine { } }
namespace Stimuli.PL { public partial class PLTaskType { } }
public partial class ABTaskEngine { }
public partial class AdhdProgressionDummyTaskBootstrapper { }
public partial class AdhdProgressionDummyTaskStageInfo { }
public partial class AmbientNoiseMonitorPanelUI { }
public partial class AssessmentSettingsUI { }
public partial class AvdatTaskEngine { }
public partial class BatteryCustomizationUI { }
public partial class BreakPanelUI { }
public partial class Calibration { }
public partial class ChegssTaskStageInfo { }
public partial class ControlledSettingsUI { }
public partial class CoreEVTTaskStageInfo { }
public partial class CoreGiltTaskStageInfo { }
public partial class CoreKnowledgeBuilderTaskModePanel { }
public partial class CoreNBackTaskStageInfo { }
public partial class CoreSkin { }
public partial class CoreSpanTaskStageInfo { }
public partial class CoreTroModePanel { }
public partial class CoreTutorialTaskStageInfo { }
public partial class CustomSelectionTaskEngine { }
public partial class DalbeViaTaskModePanel { }
public partial class DialTaskEngine { }
public partial class DichoticSentencesTaskEngine { }
public partial class DigitSequenceEngine { }
public partial class DirectionTaskBootstrapper { }
public partial class DmccAxCptTaskModePanel { }
public partial class DmccCuedTaskSwitchingTaskModePanel { }
public partial class DmccSternbergTaskModePanel { }
public partial class DmccStroopTaskModePanel { }
public partial class DogsAndMonkeysEngine { }
public partial class DrawingTaskEngine { }
public partial class EFMatCancellationBootstrapper { }
public partial class EFMatCorsiDistractorTaskModePanel { }
public partial class EFMatCorsiTaskStageInfo { }
public partial class EFMatCountermandingTaskModePanel { }
public partial class EFMatFlankerTaskStageInfo { }
public partial class EFMatFluencyTaskModePanel { }
public partial class EFMatHubTaskModePanel { }
public partial class EFMatMagnitudeTaskModePanel { }
public partial class EFMatNumberLineTaskModePanel { }
public partial class EFMatPasatTaskModePanel { }
public partial class EFMatRuleSwitchTaskStageInfo { }
public partial class EFMatStroopTaskModePanel { }
public partial class EyeTrackingCalibrationVRManager { }
public partial class FlankerEngine { }
public partial class ForagingTaskBootstrapper { }
public partial class FramerateManager { }
public partial class GaborContourTaskStageInfo { }
public partial class GaborContourTutorialStageInfo { }
public partial class GamifiedDirectionTaskBootstrapper { }
public partial class GamifiedVoiceTaskBootstrapper { }
public partial class GoNoGoGamifiedBootstrapper { }
public partial class GoNoGoGamifiedTaskStageInfo { }
public partial class GoNoGoTaskBootstrapper { }
public partial class GoNoGoTaskStageInfo { }
public partial class KBModePanel { }
public partial class LameBackBase { }
public partial class LandoltCTaskEngine { }
public partial class LanneVoTaskModePanel { }
public partial class LetterNumberSpanEngine { }
public partial class LevelRegulatorTransform { }
public partial class LocalizationManager { }
public partial class LuminanceCalibrationUI { }
public partial class MARTTaskBootstrapper { }
public partial class MARTTaskStageInfo { }
public partial class MNReadNewTaskModePanel { }
public partial class MNReadVRTaskBootstrapper { }
public partial class ManagePanelUI { }
public partial class MatchToSampleTaskStageInfo { }
public partial class MatrixReasoningStageInfo { }
public partial class MotTaskModePanel { }
public partial class MuriHubTaskModePanel { }
public partial class MuriMultiTaskModePanel { }
public partial class NativeMethods { }
public partial class NeoCorsiBlocksEngine { }
public partial class NewDalbeViaTaskStageInfo { }
public partial class NewMNReadTaskBootstrapper { }
public partial class NewMNReadTaskStageInfo { }
public partial class NewMuriStarterTaskStageInfo { }
public partial class OpenIntervalTaskEngine { }
public partial class PARTEyeTracking { }
public partial class PLAssessmentSettingsUI { }
public partial class PasatPlusEngine { }
public partial class PeripheryTaskEngine { }
public partial class PipesTaskEngine { }
public partial class PlatformLocalizationSettings { }
public partial class PodInitializationPanelUI { }
public partial class PodManager { }
public partial class PolyRulesGamifiedBootstrapper { }
public partial class PolyRulesGamifiedTaskStageInfo { }
public partial class PolyRulesTaskBootstrapper { }
public partial class PolyRulesTaskStageInfo { }
public partial class QAAQTaskEngine { }
public partial class QuestionTaskEngine { }
public partial class RdkTesterModePanel { }
public partial class ReadingSpeedStageInfo { }
public partial class RecollectNBackGamifiedTaskBootstrapper { }
public partial class RecollectNBackGamifiedTaskStageInfo { }
public partial class RecollectSpanGamifiedTaskBootstrapper { }
public partial class RecollectSpanGamifiedTaskStageInfo { }
public partial class RecollectSpanTaskStageInfo { }
public partial class ReportPanelUI { }
public partial class RuleSwitchEngine { }
public partial class SMETTaskBootstrapper { }
public partial class SMETTaskStageInfo { }
public partial class SOMListeningTaskBootstrapper { }
public partial class SOMListeningTaskStageInfo { }
public partial class SOMProgressionDummyTaskBootstrapper { }
public partial class SOMProgressionDummyTaskStageInfo { }
public partial class SessionTimerManager { }
public partial class SimpleStimulusResponseTaskBootstrapper { }
public partial class SkinningTaskBootstrapper { }
public partial class SkinningTaskStageInfo { }
public partial class SoundLevelDialog { }
public partial class SpaceRaceEngine { }
public partial class SpaceRaceEngineTutorial { }
public partial class SpatialReleaseEngine { }
public partial class SwipeTaskEngine { }
public partial class SystemInitializer { }
public partial class TLTaskEngine { }
public partial class TrailMakingTaskEngine { }
public partial class UfovTaskModePanel { }
public partial class VelveTorTaskModePanel { }
public partial class VideoTaskModePanel { }
public partial class ViewPodCalibrationPanel { }
public partial class ViewReportsPanelUI { }
public partial class VisionResultsStageInfo { }
public partial class VisualizationPanelUI { }
public partial class VoiceTaskBootstrapper { }
public partial class WindowManager { }
public partial class WordListTaskEngine { }
public partial class XRPsysAcuityTaskBootstrapper { }
public partial class XRPsysAcuityTaskStageInfo { }
public partial class XRPsysBaseBootstrapper { }
public partial class XRPsysCSFTaskBootstrapper { }
public partial class XRPsysCSFTaskStageInfo { }
public partial class XRPsysFixationStabilityTaskBootstrapper { }
public partial class XRPsysFixationStabilityTaskStageInfo { }
public partial class XRPsysGlobalMotionTaskBootstrapper { }
public partial class XRPsysGlobalMotionTaskStageInfo { }
public partial class XRPsysMNReadTaskStageInfo { }
public partial class XRPsysPerimetryTaskBootstrapper { }
public partial class XRPsysPerimetryTaskStageInfo { }
public partial class XRPsysTrailMakingTaskBootstrapper { }
public partial class XRPsysTrailMakingTaskStageInfo { }
public partial class YesNoTaskEngine { }
public partial class Back2TaskModePanel : UnityEngine.MonoBehaviour { } public partial class D2Engine : UnityEngine.MonoBehaviour { } public partial class ER40Engine : UnityEngine.MonoBehaviour { }
