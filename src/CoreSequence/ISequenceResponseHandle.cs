namespace CoreSequence
{
    /// <summary>
    /// Handed to a response view when a sequence needs a response of type T; the view answers
    /// through one of the Respond calls, which ends the waiting step.
    /// </summary>
    public interface ISequenceResponseHandle<T>
    {
        void Respond(T response);

        void RespondAsTimedOut();

        /// <summary>
        /// Responds with the response and its times; -1 leaves a time to the step's own clock.
        /// </summary>
        void RespondWithResponseAndStartTime(T response, double responseTime, double responseTimeHardware, double startTime, double startTimeHardware);
    }
}
