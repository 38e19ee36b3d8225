using System;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Would build the Corsi splash screen, whose screens and script are nowhere in this fragment; declared with
    /// the member its caller uses only.
    /// </summary>
    public class EFMatCorsiSplashTaskBuilder : EFMatCorsiBaseTaskBuilder
    {
        public override GeneralTask BuildTask() => throw new NotSupportedException("EFMatCorsiSplashTaskBuilder is not in this fragment");
    }
}
