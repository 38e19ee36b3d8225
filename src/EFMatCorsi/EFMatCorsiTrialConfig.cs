using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// A Corsi trial's timing and sequence.
    /// </summary>
    public class EFMatCorsiTrialConfig : GeneralTaskTrialConfig
    {
        public EFMatCorsiTimingConfig timingConfig;
        public EFMatCorsiDatasetItem item;
    }
}
