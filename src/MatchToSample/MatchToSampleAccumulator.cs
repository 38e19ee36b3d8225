/*
 * Tallies a phase's trial results into a MatchToSampleAccumulatorOutput, counting each result once
 * in the total and in exactly one of no-response, correct or incorrect, with a timeout taking
 * precedence over correctness. It also tracks the highest trial level seen, read from the item
 * configurator, so SetConfigurator must be called before any result is added.
 */
using EFMat;
using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// Counts a phase's trials (a timed-out trial only as no response) and the highest level run.
    /// </summary>
    public class MatchToSampleAccumulator : EFMatAccumulator
    {
        private MatchToSampleItemConfigurator _itemConfigurator;
        /// <summary>
        /// The output object comes from CreateOutputObject, so the cast yields this type.
        /// </summary>
        private MatchToSampleAccumulatorOutput _output => AccumulatorOutput as MatchToSampleAccumulatorOutput;

        public void SetConfigurator(MatchToSampleItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (MatchToSampleTaskTrialResult)taskTrialResult;
            _output.totalTrials++;
            if (result.timedOut)
            {
                _output.totalNoResponse++;
            }
            else if (result.isCorrect)
            {
                _output.totalCorrect++;
            }
            else
            {
                _output.totalIncorrect++;
            }
            // The level is read from the configurator's current trial, not from the result, so a
            // result must be added while its trial is still current.
            if (_itemConfigurator.Trial.level > _output.maxLevel)
            {
                _output.maxLevel = _itemConfigurator.Trial.level;
            }
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new MatchToSampleAccumulatorOutput();
        }
    }
}
