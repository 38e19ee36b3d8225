using System;
using EFMat;

namespace Mot
{
    /// <summary>
    /// The multiple-object-tracking task's controller. Its trials, scoring and screens are nowhere in this fragment, so it
    /// is declared with what its panel calls only: configuring it (which builds its tasks) reports
    /// that.
    /// </summary>
    public class MotTaskController : EFMatGeneralTaskController
    {
        protected override void BuildTasks() => throw new NotSupportedException("MotTaskController is not in this fragment");
    }
}
