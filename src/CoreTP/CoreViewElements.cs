/*
 * Empty MonoBehaviour implementing ICoreViewElements; it declares a constructor but no members.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace CoreTP
{
    public class CoreViewElements : MonoBehaviour, ICoreViewElements
    {
        public CoreViewElements()
        {
            
        }
    }
}
