namespace SOM.Core
{
    /// <summary>
    /// One button of a trial: the instrument it stands for (the key of its instrument config in
    /// the game) and its caption.
    /// </summary>
    public class SomResponseButtonConfig
    {
        public string instrumentConfigKey;
        public string label;
    }
}
