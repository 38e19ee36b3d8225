using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// Waits for the direction, and with the stage's time out on, for no longer than the trial
    /// time out.
    /// </summary>
    public class DirectionTaskResponder : GeneralTaskResponder
    {
        public bool UseTimeOut { get; set; }

        protected override bool CanTimeout() => UseTimeOut;
    }
}
