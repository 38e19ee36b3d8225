using BGC.Parameters;

namespace RecollectGamifiedTask
{
    /// <summary>
    /// The Recollect N-Back game scene's settings.
    /// </summary>
    [PropertyChoiceTitle("Recollect N-Back Game", "RecollectNBackGameProperties")]
    public class RecollectNBackGameProperties : RecollectCommonGameProperties
    {
        public override string GameSceneName => "RecollectNBackGameScene";
    }
}
