using Algorithm.ItemSelector;
using TaskPattern;
using UnityEngine;
using JalvotiaHub;
using JALVOTIA.Core;
using CoreTP;
using JALVOTIA;

using MillisecondStreams = Opihummer.Core.Support.EfMilliseconds;
using DistributionStreams = JALVOTIA.Core.ExperimentIO;
using DataActivity;

namespace DalbeVia
{
    /// <summary>
    /// The remedial runner lets a remedial block be run, although the provider itself never adds
    /// one.
    /// </summary>
    public class DalbeViaTaskController : JalvotiaRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DalbeViaTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
