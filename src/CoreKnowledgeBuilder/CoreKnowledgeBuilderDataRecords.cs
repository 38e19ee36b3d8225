/*
 * Plain data records for one quiz question: the prompt with its topic and picture name, the answer
 * choices with their labels, an info text and the correct choice. CoreKnowledgeBuilderDataHandler
 * fills them, and they carry no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
using KBGeneralTask.DataSource;

namespace CoreKnowledgeBuilder {
    public class CoreKnowledgeBuilderChoiceRecord : ITaskDataSourceRecord {
        public string choiceIndexLabel;
        public string choiceText;
    }

    public class CoreKnowledgeBuilderImageRecord : ITaskDataSourceRecord {
        public int imageNum;
        public string fileURL;
    }

    public class CoreKnowledgeBuilderPromptRecord : ITaskDataSourceRecord {
        public string promptText;
        public string promptTopicText;
        public string imageName;
        public int topicID;
    }

    public class CoreKnowledgeBuilderTrialRecord : ITaskDataSourceRecord {
        public List<CoreKnowledgeBuilderChoiceRecord> choices;
        public CoreKnowledgeBuilderPromptRecord prompt;
        public CoreKnowledgeBuilderImageRecord image;
        public string info;
        /// <summary>
        /// Zero-based index into choices, 0 to 3 as StringToInt produces it.
        /// </summary>
        public int correctChoice;
        public int difficulty;
        public int questionIndex;

    }
}
