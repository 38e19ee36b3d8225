using System;
using BGC.Scripting;
using UnityEngine;

namespace ACT.Drawing
{
    /// <summary>
    /// Drawing task; its canvas and scoring are not in the build.
    /// </summary>
    public class DrawingTaskEngine : MonoBehaviour
    {
        public void BeginTask(DrawingBaseStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DrawingTaskEngine");
    }
}
