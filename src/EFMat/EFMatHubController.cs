using System;

namespace EFMat
{
    /// <summary>
    /// The EFMat hub's controller. Its trials, scoring and screens are nowhere in this fragment, so it
    /// is declared with what its panel calls only: configuring it (which builds its tasks) reports
    /// that.
    /// </summary>
    public class EFMatHubController : EFMatGeneralTaskController
    {
        protected override void BuildTasks() => throw new NotSupportedException("EFMatHubController is not in this fragment");
    }
}
