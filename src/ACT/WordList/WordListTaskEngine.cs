using System;
using BGC.Scripting;
using UnityEngine;

namespace ACT.WordList
{
    /// <summary>
    /// Word list task; its trials and scoring are not in the build.
    /// </summary>
    public class WordListTaskEngine : MonoBehaviour
    {
        public void BeginTask(WordListBaseStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("WordListTaskEngine");
    }
}
