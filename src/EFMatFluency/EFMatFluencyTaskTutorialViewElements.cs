/*
 * Adds nothing to the base tutorial view elements.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using EFMat;

namespace EFMatFluency
{
    public class EFMatFluencyTaskTutorialViewElements : EFMatTaskTutorialViewElements
    {

    }
}
