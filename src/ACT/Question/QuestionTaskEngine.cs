using System;
using BGC.Scripting;
using UnityEngine;

namespace ACT.Question
{
    /// <summary>
    /// Question task; its questions and views are not in the build.
    /// </summary>
    public class QuestionTaskEngine : MonoBehaviour
    {
        public void BeginTask(QuestionBaseStageInfo stageInfo, GlobalRuntimeContext scriptContext, MenuManager menuManager) => throw new NotSupportedException("QuestionTaskEngine");
    }
}
