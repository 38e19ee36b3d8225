using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// What a view shows of the current question: the stimulus part, the four answers with their
    /// labels, or the fact given as feedback.
    /// </summary>
    public class CoreKnowledgeBuilderItemConfig
    {
        public string configuredTestString;
        public string topic;
        public string question;
        public Texture2D image;
        public int topicID;
        public string responseA;
        public string responseALabel;
        public string responseB;
        public string responseBLabel;
        public string responseC;
        public string responseCLabel;
        public string responseD;
        public string responseDLabel;
        public string questionInfo;
    }
}
