/*
 * Configures one PASAT phase for the shared task builder. It chooses the fluency trial sequence,
 * the PASAT stimulus and response views, the loggers and the outcome accumulator. It also gives an
 * item configurator the numbers for the phase. Those numbers come from the scene's numbers text
 * split on newlines: a practice task reads the first line and any other task reads the second,
 * each parsed as comma-separated integers. The task field must be set before building, because
 * UseTask and UseItemConfigurator both read it.
 */
using System.Linq;
using EFMat;
using EFMatFluency;
using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// Builds one PASAT phase on the fluency keypad and its trial sequence: the phase's numbers are
    /// the practice line (first) or the assessment line (second) of the scene's numbers file.
    /// </summary>
    public class EFMatPasatTaskBuilder : EFMatTaskBuilder
    {
        public EFMatPasatTask task;

        /// <summary>
        /// Casts the generic ViewElements on every read, so elements of another type throw
        /// InvalidCastException here.
        /// </summary>
        private EFMatPasatTaskControllerViewElements Elements => (EFMatPasatTaskControllerViewElements)ViewElements;

        protected override GeneralTaskBuilder BaseBuilder()
        {
            // The algorithm sequence is open-ended, and the phase's trial count goes to the item
            // configurator below instead.
            return base.BaseBuilder().SetAlgorithm(UseInfiniteSequenceAlgorithm());
        }

        protected override GeneralTask UseTask() => task;
        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController() => new EFMatFluencyTrialSequenceController();
        protected override GeneralTaskView UseStimulusView() => new EFMatPasatStimulusView();
        protected override ITaskViewElements UseStimulusViewElements() => Elements;
        protected override ITaskViewElements UseResponseViewElements() => Elements.responseViewElements;
        protected override GeneralTaskTrialLogger UseTrialLogger() => new EFMatPasatTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new EFMatOutcomeSummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new EFMatOutcomeAccumulator();

        protected override GeneralTaskResponseView UseResponseView()
        {
            // KeyboardConfig may be null, which leaves keyboardInput null.
            var view = new EFMatPasatResponseView { keyboardInput = ((EFMatPasatTaskConfig)TaskConfig).KeyboardConfig?.keyboardInputObject };
            view.SetConfig(new EFMatFluencyResponseViewConfig());
            return view;
        }

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            var config = (EFMatPasatTaskConfig)TaskConfig;
            // Splitting on '\n' alone leaves any '\r' at the end of a line, and Trim removes it
            // along with spaces: "3,5, 7\r" parses to 3, 5, 7. An assessment needs a second line,
            // or the index below fails.
            string[] lines = Elements.numbers.text.Split('\n');
            return new EFMatPasatItemConfigurator
            {
                numbers = lines[task.isPractice ? 0 : 1].Split(',').Select(n => int.Parse(n.Trim())).ToList(),
                trials = task.isPractice ? config.numTrialsPerPracticeBlock : config.numTrialsPerBlock
            };
        }
    }
}
