using System;
using System.Collections.Generic;
using CoreSequence;
using TaskPattern;
using UnityEngine;
using Xunit;

/// <summary>CoreSequence steps and controllers run on the player loop in simulated time.</summary>
public class CoreSequenceStepTests
{
    /// <summary>A view that logs what sequences send it, with the game time.</summary>
    class LogView : GeneralTaskResponseView
    {
        public readonly List<string> Log = new List<string>();
        public ISequenceResponseHandle<int> Handle;
        public ISequenceContinueHandle Yielded;

        void Add(string entry) => Log.Add($"{entry}@{Math.Round(Time.time, 2)}");
        public override void ShowElement(string key, object content = null) => Add("show " + key);
        public override void HideElement(string key) => Add("hide " + key);
        public override void HandleSequenceEvent(ISequenceEvent e) => Add("event " + e.Id);
        public override void OnSequenceYielded(string key, ISequenceContinueHandle continueHandle) { Add("yield " + key); Yielded = continueHandle; }
        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle) { Add("need " + key); Handle = responseHandle as ISequenceResponseHandle<int>; }
    }

    class Controller : GeneralTrialSequenceController
    {
        public Func<GeneralTaskView, GeneralTaskView, List<ITrialSequence>> Build;
        public GetResponseStep<int> Step;
        protected override List<ITrialSequence> BuildSequences() => Build(stimulusView, responseView);
        protected override ITrialSequenceOutput ConstructOutput() => new SimpleResponseTrialSequenceOutput<int> { Response = Step?.GetResult() };
    }

    class Config : ITaskTrialConfig, ISingleCorrectResponseProvider<int>
    {
        public int CorrectResponse { get; set; }
        public bool CorrectTimeOut => false;
    }

    readonly LogView stim = new LogView();
    readonly LogView resp = new LogView();
    SimpleResponseTrialSequenceOutput<int> output;
    int doneCalls;

    /// <summary>Frames of 1/32 s keep the simulated times exact.</summary>
    static void RunFor(float seconds) => EngineLoop.RunFor(seconds, 1 / 32f);

    void Run(Controller controller)
    {
        EngineLoop.Reset();
        controller.RunSequences(null, stim, resp, o => { output = (SimpleResponseTrialSequenceOutput<int>)o; doneCalls++; });
    }

    /// <summary>Stimulus sequence "ITI, wait 0.25, Stim, onset marker, wait for response, hide";
    /// response sequence "wait for onset, show, get response".</summary>
    Controller Trial(int timeoutMs, Func<ISequenceStep, ISequenceStep> waitAfterOnset = null)
    {
        var c = new Controller();
        c.Build = (s, r) =>
        {
            var onset = new EmptyStep();
            c.Step = new GetResponseStep<int>("Response", timeoutMs, false, -7);
            var stimSeq = new SimpleSequence("stim").AddEventHandler(s)
                .AddShow("ITI").AddWaitSeconds(0.25).AddHide("ITI").AddShow("Stim").AddStep(onset);
            stimSeq.AddStep(waitAfterOnset != null ? waitAfterOnset(c.Step) : new WaitUntilFinishedStep(c.Step)).AddHide("Stim");
            var respSeq = new SimpleSequence("resp").AddEventHandler(r).AddWaitFor(onset).AddShow("").AddStep(c.Step).AddHide("");
            return new List<ITrialSequence> { stimSeq, respSeq };
        };
        return c;
    }

    [Fact]
    public void GetResponseStepTimesOutAfterItsTimeoutInSimulatedTime()
    {
        Run(Trial(500));
        RunFor(0.7f);
        Assert.Equal(0, doneCalls);
        RunFor(0.1f);

        Assert.True(doneCalls == 1 && output.Response.TimedOut);
        Assert.Equal(-7, output.Response.Value);
        Assert.InRange(output.Response.ResponseTime - output.Response.StartTime, 499, 501);
        Assert.Equal(new[] { "need Response@0.25", "hide @0.75" }, resp.Log.GetRange(1, 2));
        Assert.Equal("hide Stim@0.75", stim.Log[^1]);
    }

    [Fact]
    public void ResponseBeforeTimeoutEndsTheStepWithResponseAndTimes()
    {
        Run(Trial(2000));
        RunFor(0.5f);
        resp.Handle.Respond(3);
        resp.Handle.Respond(4); // only the first response of a run counts

        Assert.True(doneCalls == 1 && !output.Response.TimedOut);
        Assert.Equal(3, output.Response.Value);
        Assert.InRange(output.Response.ResponseTimeHardware - output.Response.StartTimeHardware, 0.24, 0.26);
        Assert.InRange(output.Response.ResponseTime - output.Response.StartTime, 249, 251);
        Assert.Equal("hide Stim@0.5", stim.Log[^1]);
    }

    [Fact]
    public void ResponseWithOwnTimesKeepsThemAndFillsMissingOnesFromTheStep()
    {
        Run(Trial(-1));
        RunFor(10f); // no timeout
        Assert.Equal(0, doneCalls);
        resp.Handle.RespondWithResponseAndStartTime(5, 1234, -1, 1000, -1);

        Assert.Equal(new[] { 5.0, 1234, 1000 }, new[] { output.Response.Value, output.Response.ResponseTime, output.Response.StartTime });
        Assert.InRange(output.Response.ResponseTimeHardware - output.Response.StartTimeHardware, 9.7, 9.8);
    }

    [Theory]
    [InlineData(0.25f, "hide Stim@0.5")] // the response comes first
    [InlineData(-1f, "hide Stim@1.25")]  // the 1 s wait comes first
    public void WhenAnyStepEndsAtTheFirstOfItsChildren(float respondAfter, string hide)
    {
        Run(Trial(-1, step => new WhenAnyStep(BasicWaitStep.FromSeconds(1), new WaitUntilFinishedStep(step))));
        if (respondAfter > 0)
        {
            RunFor(0.25f + respondAfter);
            resp.Handle.Respond(1);
        }
        RunFor(1.5f);

        Assert.Equal(hide, stim.Log[^1]);
        Assert.Equal(respondAfter > 0 ? 1 : 0, doneCalls); // without a response the trial goes on
    }

    [Fact]
    public void WaitUntilAndYieldStepsWaitForTheirCondition()
    {
        var marker = new YieldStep("ready", 2);
        Run(new Controller
        {
            Build = (s, r) => new List<ITrialSequence>
            {
                new SimpleSequence("stim").AddEventHandler(s).AddWaitSeconds(0.5).AddYield(marker),
                new SimpleSequence("resp").AddEventHandler(r).AddWaitFor(marker).AddShow("Resp"),
            }
        });
        RunFor(1f);
        Assert.Equal(new[] { "yield ready@0.5" }, stim.Log);
        stim.Yielded.Continue();
        Assert.Empty(resp.Log); // two continues are needed
        RunFor(0.5f);
        stim.Yielded.Continue();

        Assert.Equal(new[] { "show Resp@1.5" }, resp.Log);
        Assert.Equal(1, doneCalls);
    }

    [Fact]
    public void ShowHideAndEventsReachTheViewsInOrder()
    {
        // The handler may be added after the first show: it receives every event of the sequence.
        Run(new Controller
        {
            Build = (s, r) => new List<ITrialSequence>
            {
                new SimpleSequence("stim").AddShow("ITI").AddEventHandler(s).AddWaitSeconds(0.25).AddHide("ITI")
                    .AddShow("Stim").AddEvent("tap3").AddWaitSeconds(0.5).AddHide("Stim"),
            }
        });
        RunFor(1f);

        Assert.Equal(new[] { "show ITI@0", "hide ITI@0.25", "show Stim@0.25", "event tap3@0.25", "hide Stim@0.75" }, stim.Log);
        Assert.Empty(resp.Log);
    }

    GeneralTaskTrial TaskTrial(ITrialSequenceRunner runner)
    {
        EngineLoop.Reset();
        var trial = new GeneralTaskTrial();
        trial.SetStimulusView(stim);
        trial.SetResponseView(resp);
        trial.SetSequenceRunner(runner);
        return trial;
    }

    [Fact]
    public void ControllerRunsInsideATaskTrialAndHandsBackItsOutput()
    {
        var trial = TaskTrial(Trial(1000));
        ITaskTrialOutput trialOutput = null;
        trial.Run(o => trialOutput = o, _ => { });
        RunFor(0.5f);
        resp.Handle.Respond(2);

        Assert.Equal(2, ((SimpleResponseTrialSequenceOutput<int>)((GeneralTaskTrialOutput)trialOutput).sequenceOutput).Response.Value);
    }

    [Fact]
    public void TutorialControllerRunsNamedSequencesUntilItsEndOrAbortStep()
    {
        Guid context = Guid.NewGuid();
        var trial = TaskTrial(new SimpleStimResponseTutorialTrialSequenceController<int>(context));
        trial.Configure(new Config { CorrectResponse = 4 });
        ITaskTrialOutput trialOutput = null;
        AbortRequest abort = null;

        trial.Run(o => trialOutput = o, a => abort = a);
        Assert.Empty(stim.Log); // nothing runs until the script asks
        var running = GeneralTutorialSequenceController.ForContext(context);
        Assert.True(running.RunSequence("showStim") && running.RunSequence("showResponseButtons"));
        Assert.False(running.RunSequence("noSuchSequence"));
        running.RunSequence("hideResponseButtons");
        running.RunSequence("endTrial");

        Assert.Equal(new[] { "show Stim@0" }, stim.Log);
        Assert.Equal(new[] { "show @0", "need Response@0", "hide @0" }, resp.Log);
        Assert.Equal(4, ((SimpleResponseTrialSequenceOutput<int>)((GeneralTaskTrialOutput)trialOutput).sequenceOutput).Response.Value);
        Assert.Null(GeneralTutorialSequenceController.ForContext(context));

        trial.Run(o => trialOutput = null, a => abort = a);
        GeneralTutorialSequenceController.ForContext(context).RunSequence("endTask");
        Assert.Equal("Tutorial ended.", abort.reason);
        Assert.NotNull(trialOutput);
    }
}
