/*
 * Task controller that builds its tasks with MuriHubTasksProvider and runs them with
 * RemedialTaskRunner.
 */
using CoreTP;
using EFMat;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubTaskController: CoreTaskController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new MuriHubTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
