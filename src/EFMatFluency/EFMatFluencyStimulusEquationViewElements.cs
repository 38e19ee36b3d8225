/*
 * Scene references for the equation: a container and the item elements for left number, operator,
 * right number and equals sign.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusEquationViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public EFMatFluencyStimulusNumberItemViewElements numberLeft;
        public EFMatFluencyStimulusNumberItemViewElements operatorSymbol;
        public EFMatFluencyStimulusNumberItemViewElements numberRight;
        public EFMatFluencyStimulusNumberItemViewElements equalsSymbol;
    }
}
