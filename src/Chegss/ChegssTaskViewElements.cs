/*
 * Scene references for the task view: the container it activates and deactivates.
 */
using TaskPattern;
using UnityEngine;
using Object = UnityEngine.Object;
using NewMuri.Core;

namespace Chegss
{
    public class ChegssTaskViewElements : CoreTaskViewElements
    {
        public Transform container;
    }
}
