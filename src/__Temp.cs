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
public partial class OnlineUserButton { }
public partial class Protocol { public string name; public int SessionCount; public System.Collections.Generic.List<SequenceElement> sequences; }
public partial class ProtocolTrack { public Protocol CurrentProtocol; public int SessionNumber; public int ElementNumber; public System.DateTime? LockoutExpiration; }
public enum ProtocolStatus { Continue, Lockout, Complete, NoSessions }
public enum SequenceType { Session }
public partial class SequenceElement { public SequenceType type; public Session Session; }
public partial class Session { public int id; public System.Collections.Generic.List<SessionElementID> sessionElements; }
public struct SessionElementID { public int id; public SessionElementID(int id) { this.id = id; } public SessionElement Element => null; }
public partial class SequenceTime { }
public partial class LockoutElement { public bool IsTimeBased; public bool CheckLockout(System.DateTime now, System.Collections.Generic.List<SequenceTime> times) => false; public string GetPassword() => null; public string GetBypassPassword() => null; public System.DateTime? GetLockoutExpiration() => null; public string GetLockoutMessage() => null; public void Acknowledge() {} public void ClearLockout() {} }
public struct LockoutElementID { public int id; public LockoutElement Element => null; }
public partial class Lockout : System.Collections.Generic.List<LockoutElementID> { public ProtocolStatus CheckStatus() => ProtocolStatus.Continue; }
namespace BGC.Study { public static partial class ProtocolManager {
  public static System.Collections.Generic.Dictionary<string, ProtocolTrack> Tracks; public static bool SessionInProgress; public static bool WasForceCloseInterrupted;
  public static Protocol currentProtocol; public static Session currentSession; public static Lockout currentLockout; public static System.Collections.Generic.List<SequenceTime> SequenceTimes;
  public static int SequenceIndex; public static int SessionNumber; public static int ElementNumber; public static int nextSessionElementIndex;
  public static void SetActiveTrack(string trackKey) {} public static void ClearActiveTrack() {} public static void SetSession(int session, int element) {} public static void AdvanceSequence(bool skipLockout) {}
  public static ProtocolStatus CheckSequenceStatus() => ProtocolStatus.Continue; public static System.Threading.Tasks.Task<ProtocolStatus> ExecuteNextElement(bool resuming) => System.Threading.Tasks.Task.FromResult(ProtocolStatus.Continue); } }
namespace Study { public enum SessionElementType { Battery, Begin, End, MatML, Message, Script, ScriptedBegin, ScriptedEnd, battery } }
public enum WordOrderType { Custom, Random, RandomFull, RandomGroupOrder, RandomGroupOrderAndWithinGroups, RandomWithinGroups, Standard, Trial }
public enum RecognitionWordOrderType { A }
public abstract partial class SessionElement { public int id; protected SessionElement() {} protected SessionElement(LightJson.JsonObject o) {} public abstract string ElementType { get; } protected abstract void _PopulateJSONObject(LightJson.JsonObject o); public abstract System.Threading.Tasks.Task ExecuteElement(bool resuming); public virtual void CleanupElement() {} }
public abstract partial class SubFrame : UnityEngine.MonoBehaviour { public abstract void FocusAcquired(); public abstract void FocusLost(); }
