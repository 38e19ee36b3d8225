using System;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Would build the new (mock-trial) Corsi tutorial, whose screens and script are nowhere in this fragment; declared with
    /// the member its caller uses only.
    /// </summary>
    public class EFMatCorsiNewTutorialTaskBuilder : EFMatCorsiBaseTaskBuilder
    {
        public override GeneralTask BuildTask() => throw new NotSupportedException("EFMatCorsiNewTutorialTaskBuilder is not in this fragment");
    }
}
