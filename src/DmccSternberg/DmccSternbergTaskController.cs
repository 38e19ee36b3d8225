using MuriHub;
using DmccSternberg;
using JALVOTIA.Core;
using TaskPattern;
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;

using BGC.Audio;
using BGC.MonoUtility;
using TMPro;
using System.Runtime.CompilerServices;

namespace DmccSternberg
{
/// <summary>
/// Routed controller that pairs the Sternberg tasks provider with a remedial-capable runner.
/// </summary>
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
