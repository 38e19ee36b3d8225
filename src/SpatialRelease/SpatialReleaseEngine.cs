using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace SpatialRelease
{
    /// <summary>
    /// CRM grid (spatial release) assessment task; its trials and scoring are not in the build.
    /// </summary>
    public class SpatialReleaseEngine : MonoBehaviour
    {
        public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("SpatialReleaseEngine");
    }
}
