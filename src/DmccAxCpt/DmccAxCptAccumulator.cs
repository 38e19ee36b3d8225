/*
 * Tallies each trial result into a DmccAxCptAccumulatorOutput. AddResults creates that output
 * object through CreateOutputObject on its first call, then DoAddResults raises the total and
 * exactly one of the correct, incorrect or no-response counters. Output returns that same object,
 * which the summary logger casts back to read the counts.
 */
using EFMat;
using TaskPattern;
using NewDmccAxCpt;


namespace DmccAxCpt {
    public class DmccAxCptAccumulator : EFMatAccumulator
    {
        private DmccAxCptTaskConfig _taskConfig;

        private DmccAxCptAccumulatorOutput _output => AccumulatorOutput as DmccAxCptAccumulatorOutput;
        private double totalAbsoluteError;
        private double totalAverageDifference;
        
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The output is created here so the first trial's results have an object to land in;
            // later calls reuse it.
            if(AccumulatorOutput == null) {
                AccumulatorOutput = CreateOutputObject();
            }
            DoAddResults(taskTrialResult, trialOutput);
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = taskTrialResult as DmccAxCptTaskTrialResult;
            _output.totalTrials++;
            // A timed-out trial never counts as correct or incorrect, whatever isCorrect holds.
            // For example, timedOut=false with isCorrect=true raises only totalCorrect, and
            // timedOut=true raises only totalNoResponse, so correct plus incorrect plus
            // no-response always equals totalTrials.
            _output.totalCorrect = result.timedOut? _output.totalCorrect : result.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect;
            _output.totalIncorrect = result.timedOut? _output.totalIncorrect : !result.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect;
            _output.totalNoResponse = result.timedOut? _output.totalNoResponse + 1 : _output.totalNoResponse;
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new DmccAxCptAccumulatorOutput();
        }


        public override ITaskAccumulatorOutput Output()
        {
            return _output;
        }

        public void SetTaskConfig(DmccAxCptTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }
    }
}
