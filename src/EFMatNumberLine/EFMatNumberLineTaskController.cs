using System;
using EFMat;

namespace EFMatNumberLine
{
    /// <summary>
    /// The EFMat number-line task's controller. Its trials, scoring and screens are nowhere in this fragment, so it
    /// is declared with what its panel calls only: configuring it (which builds its tasks) reports
    /// that.
    /// </summary>
    public class EFMatNumberLineTaskController : EFMatGeneralTaskController
    {
        protected override void BuildTasks() => throw new NotSupportedException("EFMatNumberLineTaskController is not in this fragment");
    }
}
