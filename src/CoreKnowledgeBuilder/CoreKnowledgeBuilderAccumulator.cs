/*
 * Counts a phase's trial results into running totals for the summary log. AddResults creates the
 * output object on the first result, so Output returns null until a trial has been added. Each
 * result adds one to totalTrials and one to exactly one of correct, incorrect or no-response, and
 * a timeout counts as no response whatever isCorrect says.
 */
using UnityEngine;
using TaskPattern;

namespace CoreKnowledgeBuilder {
    public class CoreKnowledgeBuilderAccumulatorOutput : ITaskAccumulatorOutput {
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public int totalTrials;

    }

    public class CoreKnowledgeBuilderAccumulator : GeneralTaskAccumulator {
        private double totalAbsoluteError;
        private double totalAverageDifference;

        private CoreKnowledgeBuilderAccumulatorOutput _output;

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            if (this._output == null) {
                this._output = this.CreateOutputObject();
            }

            this.DoAddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// Expects a CoreKnowledgeBuilderTaskTrialResult. timedOut is tested before isCorrect, so
        /// the correct, incorrect and no-response totals always add up to totalTrials.
        /// </summary>
        private void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            CoreKnowledgeBuilderTaskTrialResult taskResult = taskTrialResult as CoreKnowledgeBuilderTaskTrialResult;
            _output.totalTrials += 1;
            _output.totalCorrect = taskResult.timedOut? _output.totalCorrect : taskResult.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect;
            _output.totalIncorrect = taskResult.timedOut? _output.totalIncorrect : taskResult.isCorrect ? _output.totalIncorrect : _output.totalIncorrect +1;
            _output.totalNoResponse = taskResult.timedOut? _output.totalNoResponse + 1: _output.totalNoResponse;


        }

        private CoreKnowledgeBuilderAccumulatorOutput CreateOutputObject() {
            return new CoreKnowledgeBuilderAccumulatorOutput();
        }



        public override ITaskAccumulatorOutput Output() {
            return this._output;
        }
    }
}
