/*
 * Empty serializable config for the fluency task tutorial view.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using System;

namespace EFMatFluency
{  
    [Serializable]
    public class EFMatFluencyTaskTutorialViewConfig : ITaskViewConfig
    {
    }
}
