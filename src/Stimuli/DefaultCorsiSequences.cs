namespace Stimuli
{
    /// <summary>
    /// The built-in Corsi sequences, as the EFMat Corsi panel's fallback names them.
    /// </summary>
    public class DefaultCorsiSequences : CorsiBlocksDefaultSequences
    {
    }
}
