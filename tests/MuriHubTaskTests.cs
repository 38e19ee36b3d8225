using Stimuli;
using Xunit;

public class MuriHubTaskTests
{
    /// <summary>The hub's task logger writes no log (its first-commit logger only feeds the
    /// accumulator), so the run is checked by what the views report and the feedback takes.</summary>
    [Fact]
    public void T11_MuriHub_OldStageRunsFromTheBatteryScoresTheAnswersAndATimeout()
    {
        NewMuriHubTaskTests.RunsThreeTrials(TaskScene.StageInfo<MuriHubTaskStageInfo>(s => s.ResponseTimeoutTime = 3), "MuriHubTaskModePanel");
    }
}
