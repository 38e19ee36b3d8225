/*
 * Configured form of one trial item. Its duration defaults to 1.
 */
namespace CoreSpan
{
    public class CoreSpanItemConfig
    {
        public string configuredLetterNumberString;
        public int presentOrder;
        public float duration = 1f;
    }
}
