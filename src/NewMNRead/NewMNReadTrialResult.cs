using LightJson;
using TaskPattern;

namespace NewMNRead
{
    /// <summary>
    /// One sentence read: which, at what print size (the size source's value, in logMAR, in
    /// degrees, in cm at the viewing distance and in screen pixels by the device height), its
    /// reading time in seconds (-1 when not finished), the words misread and the reading speed in
    /// words per minute. It is also the feedback shown.
    /// </summary>
    public class NewMNReadTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public bool tutorial;
        public int sentenceIndex;
        public string sentence;
        public int words;
        public int difficulty;
        public double sizeValue;
        public double logMAR;
        public double degrees;
        public double centimetres;
        public double pixels;
        public double readingTime;
        public int errors;
        public double wordsPerMinute;
        public bool vrEnabled;

        public JsonObject ToLogObject() => new JsonObject
        {
            { "Phase", tutorial ? "Tutorial" : "Assessment" },
            { "SentenceIndex", sentenceIndex },
            { "Sentence", sentence },
            { "Words", words },
            { "Difficulty", difficulty },
            { "SizeValue", sizeValue },
            { "LogMAR", logMAR },
            { "Degrees", degrees },
            { "Centimetres", centimetres },
            { "Pixels", pixels },
            { "ReadingTime", readingTime },
            { "Errors", errors },
            { "WordsPerMinute", wordsPerMinute },
            { "IsCorrect", isCorrect },
            { "TimedOut", timedOut },
            { "VREnabled", vrEnabled }
        };
    }
}
