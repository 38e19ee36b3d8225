using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace Cognitive.DogsAndMonkeys
{
    /// <summary>
    /// Dogs and Monkeys task; its trials and scoring are not in the build.
    /// </summary>
    public class DogsAndMonkeysEngine : MonoBehaviour
    {
        public void PrepareAssessment(DogsAndMonkeysStageInfo dogsAndMonkeysStageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DogsAndMonkeysEngine");
    }
}
