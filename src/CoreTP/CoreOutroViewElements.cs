/*
 * Adds no members to CoreTroActivityViewElements; it inherits the container and default tap
 * element.
 */
using CoreTP;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace CoreTP
{
    public class CoreOutroViewElements : CoreTroActivityViewElements, ICoreViewElements
    {
        public CoreOutroViewElements()
        {
            
        }
    }
}
