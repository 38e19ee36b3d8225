using System;
using TaskPattern;

namespace CoreSequence
{
    /// <summary>
    /// Calls every event-handler view of the sequence in turn (ShowElement, HideElement or
    /// HandleSequenceEvent, as built by SimpleSequence) and finishes at once.
    /// </summary>
    public class ViewCallStep : BaseSequenceStep
    {
        private readonly Action<GeneralTaskView> _call;

        public ViewCallStep(Action<GeneralTaskView> call)
        {
            _call = call;
        }

        protected override void OnBegin()
        {
            foreach (GeneralTaskView view in Context.EventHandlers)
            {
                _call(view);
            }
            Finish();
        }
    }
}
