/*
 * A task-level view that exposes its elements and config cast to the DalbeVia types.
 */
using TaskPattern;
using TMPro;
using UnityEngine;
using NewMuri;

namespace DalbeVia
{
    public class DalbeViaTaskView : SolvirelTaskView
    {
        private DalbeViaTaskViewElements _elements => Elements as DalbeViaTaskViewElements;
        private DalbeViaTaskViewConfig _config => Config as DalbeViaTaskViewConfig;
    }
}
