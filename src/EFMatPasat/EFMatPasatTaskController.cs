using System;
using EFMat;

namespace EFMatPasat
{
    /// <summary>
    /// The EFMat PASAT task's controller. Its trials, scoring and screens are nowhere in this fragment, so it
    /// is declared with what its panel calls only: configuring it (which builds its tasks) reports
    /// that.
    /// </summary>
    public class EFMatPasatTaskController : EFMatGeneralTaskController
    {
        protected override void BuildTasks() => throw new NotSupportedException("EFMatPasatTaskController is not in this fragment");
    }
}
