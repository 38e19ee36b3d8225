/*
 * Per-button settings: the number shown as its label and whether it is displayed.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using System;

namespace EFMatFluency
{  
    [Serializable]
    public class EFMatFluencyResponseItemViewConfig : ITaskViewConfig
    {
        public int num;
        public bool isActive;
    }
}
