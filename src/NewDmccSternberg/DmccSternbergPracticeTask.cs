/*
 * Practice variant of the task. It adds one to practiceErrors on every evaluated trial and returns
 * the base result unchanged. TaskOutput builds a new EFMatTaskOutput whose failedPractice comes
 * from FailedPractice, which compares that count with zero.
 */
using TaskPattern;
using UnityEngine;
using EFMat;

namespace NewDmccSternberg
{
    public class DmccSternbergPracticeTask : DmccSternbergTask, IPracticeTask, IAbortablePracticeTask
    {
        protected int practiceErrors = 0;

        protected override ITaskTrialResult EvaluateTrial (ITaskTrial trial, ITaskTrialOutput trialOutput) 
        {
            var result = base.EvaluateTrial(trial, trialOutput) as DmccSternbergTaskTrialResult;
            Debug.Log("Practice");
            // Incremented for every trial, correct or not.
            practiceErrors++;
            return result;
        }

        //IPracticeTask
        protected int PracticeMissCount()
        {
            return practiceErrors;
        }
            
        virtual protected bool FailedPractice()
        {
            return PracticeMissCount() >= 0;
        }
        
        public override ITaskOutput TaskOutput ()
        {
            return new EFMatTaskOutput () {
                failedPractice = FailedPractice()
            };
        }
    }
}
