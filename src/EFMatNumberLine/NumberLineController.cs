using System;

namespace EFMatNumberLine
{
    /// <summary>
    /// The old number-line panel's controller. Its task is nowhere in this fragment, so it is
    /// declared with what its panel calls only, each reporting that.
    /// </summary>
    public class NumberLineController
    {
        public NumberLineController(NumberLineControllerConfig config) => throw new NotSupportedException("NumberLineController is not in this fragment");

        public void Begin(Action controllerDone) => throw new NotSupportedException("NumberLineController is not in this fragment");
    }
}
