using TaskPattern;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The quiz scene's elements, its screen strings, and the question file shipped with it (used
    /// when the stage names none).
    /// </summary>
    public class CoreKnowledgeBuilderTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public CoreKnowledgeBuilderTaskViewElements taskViewElements;
        public CoreKnowledgeBuilderStimulusSet stimulusSet;
        public TextAsset questionsJson;
    }
}
