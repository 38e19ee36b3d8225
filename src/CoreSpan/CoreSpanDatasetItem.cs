/*
 * One presented symbol of a trial and its position in the sequence.
 */
namespace CoreSpan
{

    public class CoreSpanDatasetItem
    {
        public string letterNumberString;
        public int presentOrder;
    }
}
