/*
 * Result record for one trial. VelveTorTask.EvaluateTrial sets the presentation and response
 * times, response, isCorrect and timeOut; response is 0 on timeout.
 */
using System.Collections.Generic;
using TaskPattern;
using NewVelveTor;

namespace VelveTor
{
    public class VelveTorTaskTrialResult : GeneralTaskTrialResult
    {
        public int hits;
        public int misses;
        public int falseAlarms;
        public bool perfectAnswer;
        public bool timeOut;
        public int lastSelectedIndex;
        public double presentationTime;
        public double endTime;
        public double responseTime;
        public double responseStartTime;
        public int response;
        public List<int> responseSequence;
    }
}
