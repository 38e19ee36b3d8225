using TaskPattern;

using UnityEngine;
using EFMat.Timing;
using MoreMountains.Feedbacks;
using Functional;
using CoreTP;
using NewMuri;
namespace MatchToSample
{
    /// <summary>
    /// Adds nothing to the base trial.
    /// </summary>
    public class MatchToSampleTaskTrial : GeneralTaskTrial
    {
    }
}
