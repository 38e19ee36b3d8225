/*
 * Tutorial stimulus view with no behaviour beyond GeneralTaskView.
 */
using UnityEngine;


namespace EFMatFluency
{
    public class EFMatFluencyTutorialStimulusView : TaskPattern.GeneralTaskView
    {

    }
}
