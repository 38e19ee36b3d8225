/*
 * Squared task view with typed access to its elements and config.
 */
using UnityEngine;
using NewMuri;

namespace NewVelveTor
{
    public class VelveTorTaskView : SolvirelTaskView
    {
        private VelveTorTaskViewElements _elements { get => Elements as VelveTorTaskViewElements; }
        private VelveTorTaskViewConfig _config { get => Config as VelveTorTaskViewConfig; }
    }
}
