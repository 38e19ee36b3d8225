// TEMP
namespace BGC.IO { internal class __NsDummy2 {} }
namespace BGC.Metrics { internal class __NsDummy3 {} }
namespace BGC.MonoUtility { internal class __NsDummy4 {} }
namespace BGC.Parameters { internal class __NsDummy5 {} }
namespace BGC.Platforms { internal class __NsDummy6 {} }
namespace BGC.Scripting { internal class __NsDummy7 {} }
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
namespace TaskPattern { internal class __NsDummy27 {} }
namespace TrackHub { internal class __NsDummy28 {} }
public abstract partial class SubFrame : UnityEngine.MonoBehaviour { public abstract void FocusAcquired(); public abstract void FocusLost(); }
