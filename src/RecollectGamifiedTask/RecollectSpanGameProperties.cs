using BGC.Parameters;

namespace RecollectGamifiedTask
{
    /// <summary>
    /// The Recollect Span game scene's settings.
    /// </summary>
    [PropertyChoiceTitle("Recollect Span Game", "RecollectSpanGameProperties")]
    public class RecollectSpanGameProperties : RecollectCommonGameProperties
    {
        public override string GameSceneName => "RecollectSpanGameScene";
    }
}
