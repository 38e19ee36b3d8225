using System;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Would build the scripted Corsi tutorial, whose screens and script are nowhere in this fragment; declared with
    /// the member its caller uses only.
    /// </summary>
    public class EFMatCorsiTutorialTaskBuilder : EFMatCorsiBaseTaskBuilder
    {
        public override GeneralTask BuildTask() => throw new NotSupportedException("EFMatCorsiTutorialTaskBuilder is not in this fragment");
    }
}
