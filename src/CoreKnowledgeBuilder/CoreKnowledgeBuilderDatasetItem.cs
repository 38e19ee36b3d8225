using System.Collections.Generic;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// One question as a trial shows it: its level, topic, question text and picture, the four
    /// choices (A to D) and the index of the right one, the fact shown after it, and its position.
    /// </summary>
    public class CoreKnowledgeBuilderDatasetItem
    {
        public string testField;
        public string promptTopic;
        public string promptText;
        public Texture2D image;
        public int topicID;
        public List<CoreKnowledgeBuilderChoiceRecord> responseChoices;
        public int correctChoice;
        public string questionInfo;
        public int questionIndex;
        public int difficulty;
    }
}
