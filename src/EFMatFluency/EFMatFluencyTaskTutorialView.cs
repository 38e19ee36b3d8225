/*
 * Tutorial view for the fluency task that reuses the base tutorial view's presentation but
 * discards its result, so DoPresent always returns false.
 */
using TaskPattern;
using CoreSequence;

using UnityEngine;


namespace EFMatFluency
{    
    public class EFMatFluencyTaskTutorialView : EFMat.EFMatTaskTutorialView
    {
        private EFMatFluencyTaskTutorialViewElements _elements { get { return Elements as EFMatFluencyTaskTutorialViewElements; } }
        private EFMatFluencyTaskTutorialViewConfig _config { get { return Config as EFMatFluencyTaskTutorialViewConfig; } }

        protected override bool DoPresent()
        {
            base.DoPresent();
            
            return false;
        }
    }
}
