/*
 * MonoBehaviour exposing two inspector fields: the Container that Present activates, and the
 * DefaultTapElement whose Button receives the default tap listener.
 */
using CoreTP;
using UnityEngine;
using UnityEngine.UI;

namespace CoreTP
{
    public class CoreTroActivityViewElements : MonoBehaviour, ICoreTroActivityViewElements, ICoreDefaultTapElementSource
    {
        // Container
        [field: SerializeField] public Transform Container { get; set; }


        // Default Tap Element
        [field: SerializeField] public MonoBehaviour DefaultTapElement { get; set; }


    }
}
