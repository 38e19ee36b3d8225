/*
 * Equation item settings: its position index in the equation and a label text.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using System;

namespace EFMatFluency
{  
    [Serializable]
    public class EFMatFluencyStimulusNumberItemViewConfig : ITaskViewConfig
    {
        public int sequenceIndex;
        public string labelText;
    }
}
