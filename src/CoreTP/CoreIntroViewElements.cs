/*
 * Adds no members to CoreTroActivityViewElements; it only also implements ICoreViewElements.
 */
using CoreTP;
using UnityEngine;
using UnityEngine.UI;

namespace CoreTP
{
    public class CoreIntroViewElements : CoreTroActivityViewElements, ICoreViewElements
    {
        public CoreIntroViewElements()
        {
            
        }
    }
}
