using System;

namespace PasatPlusTraining
{
    /// <summary>
    /// The PASAT Plus training panel's controller. Its task is nowhere in this fragment, so it is
    /// declared with what its panel calls only, each reporting that.
    /// </summary>
    public class PasatPlusTrainingController
    {
        public PasatPlusTrainingController(PasatPlusTrainingControllerConfig config) => throw new NotSupportedException("PasatPlusTrainingController is not in this fragment");

        public void Begin(Action controllerDone) => throw new NotSupportedException("PasatPlusTrainingController is not in this fragment");
    }
}
