namespace SOM.Core
{
    /// <summary>
    /// The instruction text shown before a trial's music, and for how many seconds.
    /// </summary>
    public class SomInstructionsConfig
    {
        public string text = "";
        public float duration;
    }
}
