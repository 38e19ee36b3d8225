/*
 * Counts how many stages of one activity have started, so that the first stage to start does the
 * entry transition and a stage that checks when the count equals the total does the exit
 * transition; it also carries the shared button key list.
 */
using System.Collections.Generic;

namespace SOM.Core
{
    public class SomActivitySetupCoordinator
    {
        public readonly List<string> buttonInstrumentConfigKeys;

        private readonly int somStageCount;

        // How many SomStages have called Start
        private int numSomStagesStarted = 0;

        public SomActivitySetupCoordinator(int somStageCount, List<string> buttonInstrumentConfigKeys)
        {
            this.somStageCount = somStageCount;
            this.buttonInstrumentConfigKeys = buttonInstrumentConfigKeys;
        }

        public void NotifyNewSomStageStarted()
        {
            numSomStagesStarted++;
        }

        public bool ShouldCurrentStageTransIn()
        {
            return numSomStagesStarted == 1;
        }

        public bool ShouldCurrentStageTransOut()
        {
            // Example: with somStageCount 3 this is true only once three stages have started; with
            // 1, the single stage both enters and exits.
            return numSomStagesStarted == somStageCount;
        }
    }
}
