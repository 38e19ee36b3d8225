/*
 * Per-trial settings that ChegssTask builds for the sequence controllers: the item, its timing,
 * the correct response, and a flag set when that response is empty.
 */
using CoreSequence;
using TaskPattern;

namespace Chegss
{
    public class ChegssTaskTrialConfig : ITaskTrialConfig, ISingleCorrectResponseProvider<string>
    {
        public ChegssItemConfig itemConfig;
        public ChegssTimingConfig timingConfig;
        public string CorrectResponse { get; set; }
        public bool CorrectTimeOut { get; set; }
    }
}
