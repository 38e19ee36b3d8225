using System;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// A view a trial shows after its response (a trial element): when the participant is done
    /// with it, it calls the handler set with SetEventHandler.
    /// </summary>
    public class CoreTrialElementView : GeneralTaskView
    {
        private Action<CoreTrialElementView> _eventHandler;

        public void SetEventHandler(Action<CoreTrialElementView> eventHandler)
        {
            _eventHandler = eventHandler;
        }

        protected void ElementDone()
        {
            _eventHandler?.Invoke(this);
        }
    }
}
