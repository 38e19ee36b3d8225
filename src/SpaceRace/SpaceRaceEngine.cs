using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace SpaceRace
{
    /// <summary>
    /// Space Race pipes assessment task; its trials and scoring are not in the build.
    /// </summary>
    public class SpaceRaceEngine : MonoBehaviour
    {
        public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("SpaceRaceEngine");
    }
}
