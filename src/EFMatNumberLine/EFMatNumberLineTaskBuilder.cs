/*
 * The builder assembles one number-line phase around the task set in its task field. A single
 * EFMatNumberLineView acts as both stimulus and response view over the same scene elements. The
 * number-line sequence controller, loggers and accumulator are added alongside it. The item
 * configurator's targets come from parsing one line of the items text asset.
 */
using System.Linq;
using EFMat;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Builds one number-line phase: its targets are the line of the scene's items file that names
    /// the number set and "Practice" (practice and remedial) or "Assessment", then the targets' tick
    /// positions (0-10), comma-separated.
    /// </summary>
    public class EFMatNumberLineTaskBuilder : EFMatTaskBuilder
    {
        public EFMatNumberLineTask task;

        private EFMatNumberLineTaskControllerViewElements Elements => (EFMatNumberLineTaskControllerViewElements)ViewElements;
        /// <summary>
        /// A single instance is returned for both the stimulus and the response view, so the number
        /// shown and the taps taken share one set of state.
        /// </summary>
        private readonly EFMatNumberLineView _view = new EFMatNumberLineView();

        protected override GeneralTaskBuilder BaseBuilder()
        {
            // The algorithm is an infinite sequence, so the number of targets, where NextTrial
            // returns null, decides the phase's length.
            return base.BaseBuilder().SetAlgorithm(UseInfiniteSequenceAlgorithm());
        }

        protected override GeneralTask UseTask() => task;
        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController() => new EFMatNumberLineTrialSequenceController();
        protected override GeneralTaskView UseStimulusView() => _view;
        protected override ITaskViewElements UseStimulusViewElements() => Elements;
        protected override GeneralTaskResponseView UseResponseView() => _view;
        protected override ITaskViewElements UseResponseViewElements() => Elements;
        protected override GeneralTaskTrialLogger UseTrialLogger() => new EFMatNumberLineTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new EFMatNumberLineSummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new EFMatNumberLineAccumulator();

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            var config = (EFMatNumberLineTaskConfig)TaskConfig;
            // The enum's name starts the key. For example, Fractions in practice gives "Fractions
            // Practice ", with the trailing space before the numbers.
            string key = config.numberSetLabel + (task.isPractice ? " Practice " : " Assessment ");
            // First throws if no line starts with the key. A '\r' left by Windows line ends stays
            // on the last number but is removed by Trim before parsing.
            string line = Elements.items.text.Split('\n').First(l => l.StartsWith(key));
            return new EFMatNumberLineItemConfigurator
            {
                numberSet = config.numberSetLabel,
                targets = line.Substring(key.Length).Split(',').Select(n => int.Parse(n.Trim())).ToList()
            };
        }
    }
}
