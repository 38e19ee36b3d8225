/*
 * Back2 responder that never reports its own timeout. It packages timing from the response view
 * into a Back2ResponderOutput.
 */
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2Responder : GeneralTaskResponder
    {
        private Back2ResponderConfig _config { get { return Config as Back2ResponderConfig; } }

        protected override bool CanTimeout()
        {
            // if we need some checks we can do them here but i don't think we
            // need to in back2
            return false;
        }

        protected override void DoFinishBegin()
        {
            // After base startup, the response view is told the responder is ready, provided the
            // view is a GeneralTaskResponseView.
            base.DoFinishBegin();
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            // The sender must implement IBack2ResponderSource. Its response time is read only when
            // no no-response timeout occurred, and -1 marks a timeout.
            IBack2ResponderSource source = sender as IBack2ResponderSource;

            return new Back2ResponderOutput()
            {
                startTime = _startTime,
                responseTime = _noResponseTimeout ? -1 : source.GetResponseTime(),
                responseStartTime = source.GetResponseStartTime(),
                elapsedTime = _elapsedTime,
                timedOut = _noResponseTimeout,
            };
        }
    }

    public class Back2ResponderConfig : GeneralTaskResponderConfig
    {
        public Back2TimingConfig timingConfig;
    }

    public class Back2ResponderOutput : GeneralTaskResponderOutput
    {
        public bool timedOut = false;
        public double responseTime;
        public double responseStartTime;
    }
}
