/*
 * The result record for one trial. DalbeViaTask fills in timing, response, isCorrect and timedOut,
 * and the trial logger and accumulator read those fields.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;

namespace DalbeVia
{
    public class DalbeViaTaskTrialResult : GeneralTaskTrialResult
    {

        public int hits;
        public int misses;
        public int falseAlarms;
        public bool perfectAnswer;
        public bool timedOut;
        public int lastSelectedIndex;
        public double presentationTime;
        public double endTime;
        public double responseTime;
        public double responseStartTime;
        /// <summary>
        /// This is the chosen item index, or 0 when the trial timed out.
        /// </summary>
        public int response;
        public List<int> responseSequence;
    }
}
