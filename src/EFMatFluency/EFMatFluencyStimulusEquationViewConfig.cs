/*
 * Equation view settings: the item config supplying both numbers and the operation.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using System;

namespace EFMatFluency
{  
    [Serializable]
    public class EFMatFluencyStimulusEquationViewConfig : ITaskViewConfig
    {
        public EFMatFluencyItemConfig itemConfig;
    }
}
