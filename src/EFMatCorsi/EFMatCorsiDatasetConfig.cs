using Stimuli;

namespace EFMatCorsi
{
    /// <summary>
    /// How the assessment's sequences are made: the length algorithm, the sequences and the look.
    /// </summary>
    public class EFMatCorsiDatasetConfig
    {
        public ICorsiBlocksAlgorithm DifficultyAlgorithm;
        public ICorsiBlocksSequence SequenceType;
        public EFMatCorsiDatasetItem.StimType StimType;
    }
}
