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
namespace BGC.MonoUtility { public partial class StatusPanel { } }
public partial class AbortResult { }
public partial class Axis { }
public partial class BatteryInfo { }
public partial class BeginSessionElement { }
public partial class BreakStageInfo { }
public partial class ConfigurationStageInfo { }
public partial class CopyPanel { }
public partial class CoroutineStatus { }
public partial class IBatteryStageRunner { }
public partial class IGamifiedTaskStageInfo { }
public partial class IParallelBlockPropertyGroup { }
public partial class InputRectificationContainer { }
public partial class InputStageElement { }
public partial class InputStageInfo { }
public partial class InstructionsStageInfo { }
public partial class LocalAssessmentStageInfo { }
public partial class MessageSessionElement { }
public partial class ModalDialog { }
public partial class ModalListDialog { }
public partial class Script { }
public partial class ScriptRuntimeContext { }
public partial class ScriptedBeginSessionElement { }
public partial class StatusPanel { }
public partial class SurveyStageInfo { }
public partial class TaskEvent { }
public partial class TestAudioStageInfo { }
public partial class WidgetFactory { }
public partial interface IBescriptedPropertyGroup { }
public partial interface IBatteryStageConfiguration { }
public enum ShowPanelMode { Slide, Inferior, Superior, ShowInstantly, DYNAMIC, Queue, Add, REPLACEALL_FORWARD }
namespace BACK2 { class __x{} } namespace ER40 { class __x{} } namespace BGC.UX { public static class StudyStatus {} } namespace UnityEngine.UIElements { class __x{} } namespace UnityEngine.Scripting { class __x{} }
namespace BACK2.Task { class __x{} } namespace BACK2.Starter { class __x{} }
public partial interface IBescriptedPropertyGroup { int InitPriority {get;} void Initialize(BGC.Scripting.GlobalRuntimeContext c); void UpdateStateVarRectifier(InputRectificationContainer c); }
namespace BGC.Audio { public partial class Visualization { } }
namespace BGC.UI.Dialogs { public partial class ModalDialog { } }
public partial class AlgorithmValueSource { }
public partial class ArgumentData { }
public partial class BGCScienceDownloadManagerConfig { }
public partial class BaseSettingsMenu { }
public partial class BatterySerialization { }
public partial class BeginParallelStageInfo { }
public partial class ConditionalSubBatteryStageInfo { }
public partial class ConfigureSkinStageInfo { }
public partial class CoroutineUtility { }
public partial class Direction { }
public partial class DownloadManager { }
public partial class EyeTrackingStartStageInfo { }
public partial class EyeTrackingStopStageInfo { }
public partial class FileBrowser { }
public partial class FileReader { }
public partial class FileWriter { }
public partial class FixedValueSource { }
public partial class FrameRateConfigurationOptions { }
public partial class FunctionSignature { }
public partial class HubBatteryStageInfo { }
public partial class HubBatteryStageRunner { }
public partial class IDownloadable { }
public partial class IValueSource { }
public partial class IncrementProgressStageInfo { }
public partial class KeyEmptyException { }
public partial class KeyMismatchException { }
public partial class LanguageBatteryStage { }
public partial class LanguageRegionSelectionStageInfo { }
public partial class Members { }
public partial class ModePanelTranslator { }
public partial class Orientation { }
public partial class ParallelBatteryStageRunner { }
public partial class PlatformLocalizationStageInfo { }
public partial class ProgressConfigurationOptions { }
public partial class ProgressionSubBatteryStageInfo { }
public partial class ProgressionSubBatteryStageRunner { }
public partial class ProtocolManager { }
public partial class ReportElement { }
public partial class RovingValueSource { }
public partial class ScriptParser { }
public partial class ScriptParsingException { }
public partial class ScriptRuntimeException { }
public partial class ScriptStageInfo { }
public partial class SessionTimerStageInfo { }
public partial class SettingsInnerPanel { }
public partial class SettingsMenu { }
public partial class SharedAssessmentStageInfo { }
public partial class StandardBatteryStageRunner { }
public partial class SubBatteryStageInfo { }
public partial class TutorialParallelBlockProperties { }
public partial class UserAdapter { }
public partial class VisualizationStageInfo { }

namespace BGC.UI.Panels { public static class __SceneTemp { public static T GetMonoBehaviour<T>(this UnityEngine.SceneManagement.Scene s) => default; } }
public partial class LanguageRegionSelectionStageInfo { public bool SetGlobally => false; }