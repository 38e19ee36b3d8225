using System.Collections.Generic;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The quiz screen's fixed strings; the first labels the question's test field.
    /// </summary>
    [CreateAssetMenu(fileName = "CoreKnowledgeBuilderStimulusSet", menuName = "Assessment Assets/CoreKnowledgeBuilder/Stimulus Set", order = 1)]
    public class CoreKnowledgeBuilderStimulusSet : ScriptableObject
    {
        public List<string> strings = new List<string>();

        public string GetString(int index)
        {
            return index >= 0 && index < strings.Count ? strings[index] : "";
        }
    }
}
