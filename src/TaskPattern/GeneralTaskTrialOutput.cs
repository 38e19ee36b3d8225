using CoreSequence;

namespace TaskPattern
{
    /// <summary>
    /// What a <see cref="GeneralTaskTrial"/> run produced: the response view's output, and either the
    /// responder's output or, for sequence-run trials, the sequences' output. Read back through
    /// <c>ResponseOutput</c>, <c>ResponderOutput</c> and <c>SequenceOutput</c> of <see cref="GeneralTask"/>.
    /// </summary>
    public class GeneralTaskTrialOutput : ITaskTrialOutput
    {
        public ITaskResponseOutput responseOutput;
        public ITaskResponderOutput responderOutput;
        public ITrialSequenceOutput sequenceOutput;
    }
}
