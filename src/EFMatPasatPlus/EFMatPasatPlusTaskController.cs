using System;
using EFMat;

namespace EFMatPasatPlus
{
    /// <summary>
    /// The EFMat PASAT Plus task's controller. Its trials, scoring and screens are nowhere in this fragment, so it
    /// is declared with what its panel calls only: configuring it (which builds its tasks) reports
    /// that.
    /// </summary>
    public class EFMatPasatPlusTaskController : EFMatGeneralTaskController
    {
        protected override void BuildTasks() => throw new NotSupportedException("EFMatPasatPlusTaskController is not in this fragment");
    }
}
