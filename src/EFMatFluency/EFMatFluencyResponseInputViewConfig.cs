/*
 * Serializable settings holding a label text for the typed-answer display view.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using System;

namespace EFMatFluency
{  
    [Serializable]
    public class EFMatFluencyResponseInputViewConfig : ITaskViewConfig
    {
        public string labelText;
    }
}
