namespace SimpleStimulusResponse.Task.DataSource.Parsing
{
    /// <summary>
    /// The feedback the task data gives for practice or assessment trials: the texts shown after a
    /// right answer, a wrong one and a time out.
    /// </summary>
    public class SimpleStimulusResponseFeedbackConfig
    {
        public string correct = "Correct!";
        public string incorrect = "Incorrect";
        public string timeout = "Too slow";
    }
}
