using BGC.Reports;

namespace BGC.Scripting.Members;

/// <summary>
/// What battery scripts and the battery runner know of the user's running battery.
/// </summary>
public static class UserAdapter
{
    /// <summary>
    /// The report of the battery being run; null before the first battery.
    /// </summary>
    public static ReportElement currentReport;
}
