namespace DorbeDex.Popz.Span.New
{
    /// <summary>
    /// Very lightweight object that allows input across Unity and straight C#
    /// </summary>
    public class SpanTiming
    {
        public double ComplexTimeLimit { get; set; }
        public double ISITime { get; set; }
        public double EncodeTime { get; set; }
        public double BaseResponseTimeLimit { get; set; }
        public double AdditionalTimeForEachItem { get; set; }

        /// <summary>
        /// Grows linearly with length: with a base of 2 and 0.5 per item, a length of 4 gives 4.
        /// Units are whatever the caller uses for the base.
        /// </summary>
        public double ResponseTimeLimit(int sequenceLength)
        {
            return BaseResponseTimeLimit + (AdditionalTimeForEachItem * sequenceLength);
        }
    }
}
