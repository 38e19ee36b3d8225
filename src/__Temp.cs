// TEMP
namespace ACT.WordList { internal class __NsDummy1 {} }
namespace BGC.IO { internal class __NsDummy2 {} }
namespace BGC.Metrics { internal class __NsDummy3 {} }
namespace BGC.MonoUtility { internal class __NsDummy4 {} }
namespace BGC.Parameters { internal class __NsDummy5 {} }
namespace BGC.Platforms { internal class __NsDummy6 {} }
namespace BGC.Scripting { internal class __NsDummy7 {} }
namespace BGC.Study { internal class __NsDummy8 {} }
namespace BGC.Team { internal class __NsDummy9 {} }
namespace BGC.Tools { internal class __NsDummy10 {} }
namespace BGC.UI { internal class __NsDummy11 {} }
namespace BGC.UI.Dialogs { internal class __NsDummy12 {} }
namespace BGC.UI.Menus { internal class __NsDummy13 {} }
namespace BGC.UI.Panels { internal class __NsDummy14 {} }
namespace BGC.Users { internal class __NsDummy15 {} }
namespace BGC.Utility { internal class __NsDummy16 {} }
namespace Core.DownloadManager { internal class __NsDummy17 {} }
namespace Downloadable { internal class __NsDummy18 {} }
namespace EyeTrackingCalibration { internal class __NsDummy19 {} }
namespace PL { internal class __NsDummy20 {} }
namespace Serialization { internal class __NsDummy21 {} }
namespace Serialization.Migration { internal class __NsDummy22 {} }
namespace SimpleJSON { internal class __NsDummy23 {} }
namespace Stimuli { internal class __NsDummy24 {} }
namespace Study { internal class __NsDummy25 {} }
namespace Study.Serialization { internal class __NsDummy26 {} }
namespace TaskPattern { internal class __NsDummy27 {} }
namespace TrackHub { internal class __NsDummy28 {} }
namespace TrackHub { public partial interface ITrackEditDelegate { } }
namespace TrackHub { public partial interface ITrackSelectedDelegate { } }
public partial class Protocol { }
public partial class ProtocolTrack { }
public partial class TrackCardStatus { }
public partial class TracksPresentation { }
public partial interface ITrackHubView {} public partial interface ITrackHubController {}
public enum SessionElementType { Battery, Begin, End, MatML, Message, Script, ScriptedBegin, ScriptedEnd, battery }
public enum WordOrderType { Custom, Random, RandomFull, RandomGroupOrder, RandomGroupOrderAndWithinGroups, RandomWithinGroups, Standard, Trial }
public enum RecognitionWordOrderType { A }
public abstract partial class SessionElement { protected SessionElement() {} protected SessionElement(LightJson.JsonObject o) {} public abstract string ElementType { get; } protected abstract void _PopulateJSONObject(LightJson.JsonObject o); public abstract System.Threading.Tasks.Task ExecuteElement(bool resuming); public virtual void CleanupElement() {} }
