/*
 * Scores one trial by comparing the recorded responses with the trial's stimuli. The collectible
 * part and the navigation part are scored separately, and a null response leaves that part's flags
 * false and the response time at -1.
 */
using System.Linq;
using TaskPattern;

namespace GoNoGo
{
    public class GoNoGoTaskTrialEvaluator : ITrialEvaluator
    {
        private readonly GoNoGoTaskDatasetItem trial;

        public GoNoGoTaskTrialEvaluator( GoNoGoTaskDatasetItem trial )
        {
            this.trial = trial;
        }

        /// <summary>
        /// Builds the output for one trial; the Has flags record which responses were supplied.
        /// </summary>
        public GoNoGoTaskTrialEvaluatorOutput Evaluate(GoNoGoCollectibleResponse collectibleResponse, GoNoGoNavResponse navResponse)
        {
            var output = new GoNoGoTaskTrialEvaluatorOutput
            {
                HasCollectibleResponse = collectibleResponse != null,
                HasNavResponse = navResponse != null,

                CollectibleCorrect = false,
                ShouldCollect = false,

                NavCorrect = false,

                ResponseTimeMS = -1
            };

            // if the collectible was present
            if (collectibleResponse != null) 
            {
                // A response time above 0 counts as a response; a zero or negative value means the
                // participant withheld.
                bool responded = collectibleResponse.ResponseTimeEpoch > 0;

                // Correct when responding matches IsCorrect. For example, a stimulus with
                // IsCorrect true needs a response, while one with IsCorrect false is scored
                // correct only when there is none.
                bool trialCorrect = responded == trial.CollectibleStimulus.IsCorrect;

                output.CollectibleCorrect = trialCorrect;
                output.ShouldCollect = trial.CollectibleStimulus.IsCorrect;
                if (responded)
                {
                    // The response time is the difference of the two epoch values; without a
                    // response it stays -1.
                    output.ResponseTimeMS = collectibleResponse.ResponseTimeEpoch - collectibleResponse.AppearTimeEpoch;
                }
            }

            // if the nav thingy was present
            if (navResponse != null)
            {
                // The response index selects from the shared list, and only the exact same
                // directions in the same order count. For example, Left then Up does not match Up
                // then Left.
                var correspondingStimulus = trial.SharedNavStimuli[navResponse.Index];
                output.NavCorrect = correspondingStimulus.Directions.SequenceEqual(navResponse.Directions);
            }

            return output;
        }
    }
}
