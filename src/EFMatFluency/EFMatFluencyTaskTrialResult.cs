using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyTaskTrialResult : GeneralTaskTrialResult
    {

        public string setOfAnswerOptions;
        /// <summary>
        /// The time when the trial <strong>would have</strong> started.<br />
        /// In a task with a dynamic trial generation algorithm, every trial would start in sequence.  Due to the recent addition of user controlled level advance gates, not all trials will run.<br />
        /// This time is the time when the trial would have started based on the time from task start and the sum of each preceding trial's trialSpacing.
        /// </summary>
        public double trialStartTime;
        /// <summary>
        /// The time that the Presentation Service reported on receiving the stimulus.
        /// </summary>
        public double presentationTime;
        /// <summary>
        /// The time of the first response event (incorrect or correct).
        /// </summary>
        public double responseTime;
        /// <summary>
        /// Shortcut calculation of <c>responseTime - presentationTime</c>.
        /// </summary>
        public double reactionTime;
        
        /// <summary>
        /// The first number.
        /// </summary>
        public int num1;
        /// <summary>
        /// The second number.
        /// </summary>
        public int num2;
        /// <summary>
        /// String representing the operation of the equation.  Ex.: '+' for addition, ':' for division, etc.
        /// </summary>
        public string operationSymbol;
        /// <summary>
        /// The correct answer.
        /// </summary>
        public int correctAnswer;
        /// <summary>
        /// The answer that the subject selected.
        /// </summary>
        public int selectedAnswer;              
        
    }
}
