namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// A text on the quiz screen that the views set.
    /// </summary>
    public interface ISettableTextView
    {
        void SetText(string text);
    }
}
