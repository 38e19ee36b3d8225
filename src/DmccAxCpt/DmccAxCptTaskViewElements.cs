/*
 * Supplies the container whose active state DmccAxCptTaskView toggles on present and dismiss.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;
using NewMuri.Core;
using NewDmccAxCpt;
namespace DmccAxCpt
{
    public class DmccAxCptTaskViewElements: CoreTaskViewElements
    {
        public Transform container;
    }
}
