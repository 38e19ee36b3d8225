/*
 * First practice variant of the task, marked with the practice and abortable-practice interfaces.
 * Trials are evaluated by the base task, logged as "Practice" and counted in practiceErrors. The
 * final TaskOutput carries FailedPractice as the failedPractice flag of an EFMatTaskOutput.
 */
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingPracticeTask : DmccCuedTaskSwitchingTask, TaskPattern.IPracticeTask, TaskPattern.IAbortablePracticeTask
    {
        protected int practiceErrors;

        protected override TaskPattern.ITaskTrialResult EvaluateTrial(TaskPattern.ITaskTrial trial, TaskPattern.ITaskTrialOutput trialOutput)
        {
            DmccCuedTaskSwitchingTaskTrialResult trialResult = base.EvaluateTrial(trial, trialOutput) as DmccCuedTaskSwitchingTaskTrialResult;
            Debug.Log("Practice");
            
            practiceErrors++;
           
            return trialResult;
        }
        
        protected int PracticeMissCount()
        {
            return practiceErrors;
        }

        /// <summary>
        /// Virtual, so a subclass can change what counts as a failed practice.
        /// </summary>
        protected virtual bool FailedPractice()
        {
            return PracticeMissCount() >= 0;
        }

        public override TaskPattern.ITaskOutput TaskOutput()
        {
            return new EFMat.EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }
}
