namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// Takes in the question rows (HandleData) and is told when all data is in (Completed).
    /// </summary>
    public interface ICoreKnowledgeBuilderDataHandler
    {
        bool IsReady { get; }
        void HandleData(LightJson.JsonArray data);
        void Completed();
    }
}
