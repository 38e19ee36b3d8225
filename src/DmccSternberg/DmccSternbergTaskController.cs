/*
 * Routed controller that supplies DmccSternbergTasksProvider for the task list and a
 * RemedialTaskRunner to run those tasks.
 */
using NewMuriHub;
using DmccSternberg;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

using BGC.Audio;
using BGC.MonoUtility;
using TMPro;
using System.Runtime.CompilerServices;
using NewDmccSternberg;

namespace DmccSternberg
{
public class DmccSternbergTaskController : MuriRoutedController
{
    protected override ITasksProvider CreateTasksProvider()
    {
        return new DmccSternbergTasksProvider();
    }

    protected override ITaskRunner CreateTaskRunner()
    {
        return new RemedialTaskRunner();
    }
}
}
