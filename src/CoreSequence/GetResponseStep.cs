using TaskPattern;
using UnityEngine;

namespace CoreSequence
{
    /// <summary>
    /// Asks the sequence's views for a response of type T (OnSequenceResponseNeeded with
    /// <see cref="Key"/> and this step as the handle) and finishes when one comes, or after
    /// timeoutMs milliseconds of game time as timed out with the timeout value. A timeout of zero
    /// or less (-1) never times out. The start time is taken when the step begins.
    /// </summary>
    public class GetResponseStep<T> : BaseSequenceStep, ISequenceResponseHandle<T>
    {
        private readonly int _timeoutMs;
        private readonly bool _waitFullTimeout;
        private readonly T _timeoutValue;
        private readonly bool _allowRepeats;

        private SequenceResponse<T> _result;
        private double _startTime = -1;
        private double _startTimeHardware = -1;

        /// <param name="key">Passed to the views, which may ask for several responses.</param>
        /// <param name="timeoutMs">Response window in milliseconds; zero or less waits forever.</param>
        /// <param name="waitFullTimeout">True keeps the step running to the end of the timeout even
        /// after a response (a fixed response window); the response is kept.</param>
        /// <param name="timeoutValue">The value reported when no response came.</param>
        /// <param name="allowRepeats">True lets later responses replace the first, also after the
        /// step has finished; otherwise only the first response of a run counts.</param>
        public GetResponseStep(string key, int timeoutMs = -1, bool waitFullTimeout = false, T timeoutValue = default, bool allowRepeats = false)
        {
            Key = key;
            _timeoutMs = timeoutMs;
            _waitFullTimeout = waitFullTimeout;
            _timeoutValue = timeoutValue;
            _allowRepeats = allowRepeats;
        }

        public string Key { get; }

        /// <summary>
        /// True when the step timed out, was answered as timed out, or has no response.
        /// </summary>
        public bool TimedOut => GetResult().TimedOut;

        /// <summary>
        /// The response of the last run; before any response it is the timeout value, timed out,
        /// without a response time.
        /// </summary>
        public SequenceResponse<T> GetResult()
        {
            return _result ?? new SequenceResponse<T>(_timeoutValue, true, _startTime, _startTimeHardware, -1, -1);
        }

        /// <summary>
        /// Replaces the result (e.g. a tutorial setting the correct answer) and ends the step if it
        /// is running. The times of an earlier response are kept; otherwise the response time is now.
        /// </summary>
        public void OverrideResult(bool timedOut, T value)
        {
            double responseTime = _result?.ResponseTime ?? BGC.Utility.Epoch.Time;
            double responseTimeHardware = _result?.ResponseTimeHardware ?? Time.realtimeSinceStartupAsDouble;
            _result = new SequenceResponse<T>(value, timedOut, _startTime, _startTimeHardware, responseTime, responseTimeHardware);
            Finish();
        }

        public void Respond(T response)
        {
            Record(response, false, -1, -1, -1, -1);
        }

        public void RespondAsTimedOut()
        {
            Record(_timeoutValue, true, -1, -1, -1, -1);
        }

        public void RespondWithResponseAndStartTime(T response, double responseTime, double responseTimeHardware, double startTime, double startTimeHardware)
        {
            Record(response, false, responseTime, responseTimeHardware, startTime, startTimeHardware);
        }

        protected override void OnBegin()
        {
            _result = null;
            _startTime = BGC.Utility.Epoch.Time;
            _startTimeHardware = Time.realtimeSinceStartupAsDouble;

            // The timer starts before the views are asked, since a view may answer at once.
            if (_timeoutMs > 0)
            {
                StartTimer(_timeoutMs / 1000.0, TimeOut);
            }

            foreach (GeneralTaskView view in Context.EventHandlers)
            {
                if (!IsRunning)
                {
                    break;
                }
                view.OnSequenceResponseNeeded(Key, this);
            }
        }

        private void TimeOut()
        {
            if (_result == null)
            {
                _result = new SequenceResponse<T>(_timeoutValue, true, _startTime, _startTimeHardware, BGC.Utility.Epoch.Time, Time.realtimeSinceStartupAsDouble);
            }
            Finish();
        }

        /// <summary>
        /// Records a response; a negative time is taken from the step's own clock.
        /// </summary>
        private void Record(T value, bool timedOut, double responseTime, double responseTimeHardware, double startTime, double startTimeHardware)
        {
            bool begun = _startTime >= 0;
            bool accepted = IsRunning ? (_result == null || _allowRepeats) : (begun && _allowRepeats);
            if (!accepted)
            {
                return;
            }

            _result = new SequenceResponse<T>(
                value,
                timedOut,
                startTime >= 0 ? startTime : _startTime,
                startTimeHardware >= 0 ? startTimeHardware : _startTimeHardware,
                responseTime >= 0 ? responseTime : BGC.Utility.Epoch.Time,
                responseTimeHardware >= 0 ? responseTimeHardware : Time.realtimeSinceStartupAsDouble);

            if (!_waitFullTimeout || _timeoutMs <= 0)
            {
                Finish();
            }
        }
    }
}
